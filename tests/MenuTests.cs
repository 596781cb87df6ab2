/*
 * Facts for the menu scene: each starts the program with cleared prefs, clicks menu and shop
 * buttons, and checks shown texts, visible objects, saved prefs and console output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
	public MenuTests () => PlayerPrefs.DeleteAll ();

	[Fact]
	public void StartShowsSavedScoreAndCoinsAndSavesFirstRunDefaults ()
	{
		PlayerPrefs.SetFloat ("Score", 42);
		PlayerPrefs.SetInt ("Coints", 7);
		// On a first run Start writes Scene = 1 and marks skin 0 and weapon 0 as owned.
		Start ();
		Assert.Equal ("42", Text ("BestScore"));
		Assert.Equal ("7", Text ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Scene"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SkinStatus0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("WeaponStatus0"));
	}

	[Fact]
	public void PlayShowsLoadingThenLoadsTheGame ()
	{
		// Loading shows at 0.5 seconds in place of the buttons; the game scene is loaded by 1.1.
		Start ("click Play", "wait 0.5");
		Assert.NotNull (Find ("LoadingIcon"));
		Assert.Null (Find ("Buttons"));
		Assert.Null (Find ("Player"));
		Run ("wait 0.6");
		Assert.NotNull (Find ("Player"));
	}

	[Fact]
	public void ShopPagesStopAtBothEndsAndBackReturns ()
	{
		// Three NextSkin clicks end on skin 2, so the last click is ignored at the end; PrevWeapon
		// on page 0 stays, then NextWeapon shows weapon 1.
		Start ("click Shop", "wait 0.1", "click NextSkin", "click NextSkin", "click NextSkin", "click PrevWeapon", "click NextWeapon", "wait 0.1");
		Assert.Equal ("100", Text ("SkinPriceText"));
		Assert.Equal ("40", Text ("SkinPower"));
		Assert.NotNull (Find ("Skin2"));
		Assert.NotNull (Find ("SkinPanel2"));
		Assert.Null (Find ("SkinPanel1"));
		Assert.Equal ("30", Text ("WeaponPriceText"));
		Assert.Equal ("5", Text ("WeaponPower"));
		Assert.NotNull (Find ("Weapon1"));
		Assert.Null (Find ("Weapon0"));
		Run ("click Back", "wait 0.1");
		Assert.Null (Find ("ShopButtons"));
		Assert.NotNull (Find ("Play"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenCoinsSuffice ()
	{
		PlayerPrefs.SetInt ("Coints", 60);
		Start ("click Shop", "wait 0.1", "click NextSkin", "wait 0.1", "click BuySkin", "wait 0.1");
		// Skin 1 costs 50: 60 - 50 = 10, and buying also selects it.
		Assert.Equal (10, PlayerPrefs.GetInt ("Coints"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SkinStatus1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ChTake"));
		Assert.NotNull (Find ("True"));
		Run ("click NextWeapon", "click NextWeapon", "wait 0.1", "click BuyWeapon", "wait 0.1");
		// Weapon 2 costs more than the remaining 10 coins, so nothing changes and "False" is
		// shown.
		Assert.Equal (10, PlayerPrefs.GetInt ("Coints"));
		Assert.Equal (0, PlayerPrefs.GetInt ("WeaponStatus2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("WTake"));
		Assert.NotNull (Find ("False"));
	}

	[Fact]
	public void TakingAnOwnedItemChoosesIt ()
	{
		PlayerPrefs.SetInt ("WeaponStatus2", 1);
		Start ("click Shop", "wait 0.1", "click NextWeapon", "click NextWeapon", "wait 0.1");
		Assert.Null (Find ("BuyWeapon"));
		Run ("click TakeWeapon");
		Assert.Equal (2, PlayerPrefs.GetInt ("WTake"));
	}

	[Fact]
	public void BothMyGamesShowUpAndOpenTheirPagesAndExitQuits ()
	{
		var shown = new HashSet<string> ();
		string game = null;
		for (int i = 0; i < 50 && shown.Count < 2; i++)
		{
			// Each start shows one of two games; up to 50 starts are made until both have been
			// seen.
			Start ();
			shown.Add (game = Find ("MyGame0") != null ? "MyGame0" : "MyGame1");
		}
		Assert.Equal (2, shown.Count);
		Assert.Contains ("Application.OpenURL https://play.google.com/store/apps/details?id=", Output ("click " + game));
		Assert.Contains ("Application.Quit", Output ("click Exit"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void HoldingQWipesTheSavedData ()
	{
		PlayerPrefs.SetInt ("Coints", 7);
		Start ("key Q");
		// SkinStatus0 reads 0 although Start writes it, so the wipe comes after the defaults are
		// saved.
		Assert.Equal (0, PlayerPrefs.GetInt ("Coints"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SkinStatus0"));
	}

	[Fact]
	public void RewardButtonAddsFiveCoinsOnce ()
	{
		PlayerPrefs.SetInt ("Coints", 40);
		Start ("click Reward", "wait 0.1");
		// 40 + 5 = 45, and the button hides so the reward cannot be taken again.
		Assert.Equal (45, PlayerPrefs.GetInt ("Coints"));
		Assert.Null (Find ("Reward"));
	}
}
