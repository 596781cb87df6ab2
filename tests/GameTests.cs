/*
 * Each fact drives the game through Session's text commands (click, wait, tilt, key, down and up)
 * and then checks named scene objects, component fields, Time.timeScale and PlayerPrefs. Most
 * facts enter through Session.Play, which marks the lesson as seen and waits past loading, so
 * their clocks start at the countdown. Die is shared by the facts that need a dead player.
 */
using UnityEngine;
using Xunit;
using static Session;

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so every test starts with no saved coins, score,
	/// purchases or lesson flag.
	/// </summary>
	public GameTests () => PlayerPrefs.DeleteAll ();

	/// <summary>
	/// Each access calls GameObject.Find again, so after a restart it returns the new player.
	/// GameObject.Find skips inactive objects, so once the player is deactivated these return
	/// nothing and tests must hold their own reference.
	/// </summary>
	static GameObject Player => Find ("Player");
	static _player Runner => Player.GetComponent<_player> ();
	static int Health => Get<_health> ("Player").Health;

	[Fact]
	public void LessonFreezesTheFirstGameUntilItsButton ()
	{
		// Start is used instead of Play so the lesson flag stays unset; the countdown shows "3"
		// because time is frozen.
		Start ("click Play", "wait 2.1");
		Assert.NotNull (Find ("Lesson"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("3", Text ("Timer"));
		Run ("click LessonOk", "wait 0.1");
		Assert.Null (Find ("Lesson"));
		Assert.Equal (1, Time.timeScale);
		// Prefs are not cleared between the two entries, so the second game skips the lesson.
		Start ("click Play", "wait 1.1");
		Assert.Null (Find ("Lesson"));
	}

	[Fact]
	public void CountdownThenRunFasterWithScoreAndSteerInTheLane ()
	{
		// Play has already waited 1.1 seconds; two more leave the countdown on "1" with the player
		// still at z = 0.
		Play ("wait 2");
		Assert.Equal ("1", Text ("Timer"));
		Assert.Equal (0, Player.transform.position.z);
		Run ("wait 3");
		Assert.Null (Find ("Timer"));
		Assert.InRange (Player.transform.position.z, 9, 11);
		Assert.True (Runner.Speed > 5);
		Assert.Equal ("2", Text ("Score"));
		Run ("tilt 1", "wait 0.5");
		// A positive tilt moves the player to negative x, and a negative tilt moves it further, to
		// -11.
		Assert.Equal (-4.5f, Player.transform.position.x);
		Run ("tilt -1", "wait 0.5");
		Assert.Equal (-11f, Player.transform.position.x);
	}

	[Fact]
	public void ChosenSkinAndWeaponAreActiveWithTheirBonus ()
	{
		PlayerPrefs.SetInt ("ChTake", 2);
		PlayerPrefs.SetInt ("WTake", 1);
		Play ();
		Assert.NotNull (Find ("Skin2"));
		Assert.Null (Find ("Skin0"));
		Assert.NotNull (Find ("Weapon1"));
		Assert.Null (Find ("Weapon0"));
		// The shop lists skin 2 with power 40, so health is 100 + 40 = 140; weapon 1 has power 5.
		Assert.Equal (140, Health);
		Assert.Equal (5, Get<_activator> ("Player").IsPower);
	}

	[Fact]
	public void ShootingATurretHitsItUntilItGoesAndTheAimReturns ()
	{
		PlayerPrefs.SetInt ("WTake", 1);
		Play ("wait 3", "click Turret");
		GameObject turret = Find ("Turret");
		// Clicking the turret makes it the aim target and shows its selection marker.
		Assert.Equal (turret.transform, Runner.FindObj);
		Assert.True (turret.GetComponent<_enemy> ().IsChoiseMe.activeInHierarchy);
		Run ("down Fire", "wait 0.04");
		Assert.Equal (15, turret.GetComponent<_health> ().Health);
		Assert.Equal ("15", Text ("HitText(Clone)"));
		Assert.NotNull (Find ("Shell(Clone)"));
		GameObject bullet = Find ("Bullet(Clone)");
		float distance = Vector3.Distance (bullet.transform.position, turret.transform.position);
		Run ("wait 0.1");
		Assert.True (Vector3.Distance (bullet.transform.position, turret.transform.position) < distance - 5);
		Run ("wait 0.1", "up Fire", "wait 0.04");
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null would not.
		Assert.True (turret == null);
		Assert.Equal (Runner.TargetForShoot.transform, Runner.FindObj);
	}

	[Fact]
	public void TurretTakesFifteenAfterTheCountdown ()
	{
		Play ();
		var turret = Get<_enemy> ("Turret");
		// With no firing delay the turret still waits out the countdown: health stays 100 at 2.1
		// seconds and drops by 15 to 85 after it.
		turret.TimeToFire = 0;
		Run ("wait 1");
		Assert.Equal (100, Health);
		Run ("wait 2.1");
		Assert.Equal (85, Health);
	}

	[Fact]
	public void BotFiresEveryHalfSecondInRangeAndDiesWhenShot ()
	{
		Play ();
		var bot = Get<_bot> ("Bot");
		// Shots are counted only once the bot is within 23 units. Sixty 0.02-second frames cover
		// 1.2 seconds, and the test expects exactly two frames with the flash shown.
		Until (() => bot.DistToPlayer > 0 && bot.DistToPlayer < 23);
		int shots = 0;
		for (int i = 0; i < 60; i++)
		{
			Run ("wait 0.02");
			shots += bot.MuzzleFlash.activeSelf ? 1 : 0;
		}
		Assert.Equal (2, shots);
		Run ("click Bot", "down Fire", "wait 0.2", "up Fire", "wait 0.04");
		Assert.True (bot.anim.GetBool ("Dead"));
		Assert.True (bot.DestroyScript.enabled);
		Assert.Equal (Runner.TargetForShoot.transform, Runner.FindObj);
		// Aimed at the body again, fire is pressed on the first frame after it goes.
		Run ("click Bot");
		Until (() => bot == null, 99);
		// Fire on a destroyed target must leave the aim on TargetForShoot.
		Run ("down Fire", "wait 0.02", "up Fire");
		Assert.Equal (Runner.TargetForShoot.transform, Runner.FindObj);
	}

	[Fact]
	public void CoinsAndHealthAreTakenAndAMineTakesAllHealth ()
	{
		Play ();
		// References are taken first, because picked-up objects go away and cannot be found again.
		GameObject coin = Find ("Coin"), pack = Find ("HealthPack");
		Until (() => coin == null);
		int money = Get<_gameInterface> ("Camera").Money;
		Assert.InRange (money, 1, 9);
		Assert.Equal (money, PlayerPrefs.GetInt ("Coints"));
		int health = 0;
		// Health is recorded before each frame, so after the pack goes it holds the value from
		// just before pickup; the loop stops after 1000 frames.
		for (int i = 0; pack != null && i < 1000; i++)
		{
			health = Health;
			Run ("wait 0.02");
		}
		Assert.True (Health > health);
		GameObject mine = Find ("Mine"), player = Player;
		Run ("tilt -1");
		Until (() => mine == null);
		Assert.True (player.GetComponent<_health> ().Health <= 0);
	}

	// Steers onto the first chunk's mine and plays until the player is down.
	static GameObject Die ()
	{
		Play ("tilt -1");
		GameObject player = Player;
		Until (() => !player.activeSelf);
		// One more frame lets the death handling that follows the deactivation run.
		Run ("wait 0.02");
		return player;
	}

	[Fact]
	public void LevelSpawnsEveryChunkAheadAndSpentObjectsGo ()
	{
		Play ();
		Assert.Null (Find ("Ground"));
		// Chunks are 30 units apart: the first at z = 30 and the next spawn point at 60, which
		// moves to 90 once the next chunk is placed.
		Assert.Equal (30, Find ("Chunk0(Clone)").transform.position.z);
		Assert.Equal (60, Find ("CreatePoint").transform.position.z);
		Run ("click Turret");
		GameObject sound = Find ("Sound(Clone)");
		Until (() => Find ("CreatePoint").transform.position.z == 90);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Scene"), c => c.transform.position.z == 60);
		Assert.True (sound == null);
		// Chunk1 does not appear in every run, so the game is replayed up to ten times until it
		// does.
		for (int i = 0; i < 10 && Find ("Chunk1(Clone)") == null; i++)
		{
			Play ();
			Until (() => Find ("CreatePoint").transform.position.z == 90);
		}
		Assert.NotNull (Find ("Chunk1(Clone)"));
	}

	[Fact]
	public void DeathShowsTheBodyThenFreezesOnTheRecordScreen ()
	{
		Die ();
		GameObject body = Find ("DeadBody(Clone)");
		Assert.NotNull (body);
		Assert.Same (body, Get<_lookAt> ("Camera").Target);
		Assert.Equal (1, Time.timeScale);
		Run ("wait 2.1");
		Assert.Equal (0, Time.timeScale);
		var ui = Get<_gameInterface> ("Camera");
		Assert.Equal ("" + Mathf.Round (ui.Score), Text ("DeadScore"));
		Assert.Equal ("" + ui.Money, Text ("DeadMoney"));
		Assert.Equal (Mathf.Round (ui.Score), PlayerPrefs.GetFloat ("Score"));
		// With prefs cleared there is no saved score, so this run sets the record.
		Assert.NotNull (Find ("NewRecord"));
		Run ("click RestartDead", "wait 0.1");
		Assert.Equal (0, Player.transform.position.z);
		Assert.Equal (1, Time.timeScale);
		Die ();
		Run ("click MenuDead", "wait 0.1");
		Assert.NotNull (Find ("Play"));
	}

	[Fact]
	public void PauseStopsTimeAndSteeringUntilResumeRestartOrMenu ()
	{
		// Tilt is sent while paused; the position taken afterwards must not change in the
		// following half second.
		Play ("wait 4", "click Pause", "tilt 1", "wait 0.5");
		Vector3 position = Player.transform.position;
		Run ("wait 0.5");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (position, Player.transform.position);
		Run ("click Resume", "wait 0.5");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Player.transform.position.z > position.z);
		Run ("click Pause", "wait 0.1", "click RestartPause", "wait 0.1");
		Assert.Equal (0, Player.transform.position.z);
		Run ("click Pause", "wait 0.1", "click MenuPause", "wait 0.1");
		Assert.NotNull (Find ("Play"));
	}

	[Fact]
	public void ReviveBringsThePlayerBackOnceWithAFreshStart ()
	{
		GameObject player = Die ();
		// The 2.1-second wait brings up the death screen where Revive is offered.
		Run ("wait 2.1", "click Revive", "wait 0.1");
		Assert.True (player.activeSelf);
		Assert.Equal (100, Health);
		Assert.Equal (6, Runner.Speed);
		Assert.Equal ("3", Text ("Timer"));
		// Revive places every chunk tagged Scene ahead of the player.
		Assert.All (GameObject.FindGameObjectsWithTag ("Scene"), c => Assert.True (c.transform.position.z > player.transform.position.z));
		player.GetComponent<_health> ().Health = 0;
		Run ("wait 2.1");
		Assert.False (player.activeSelf);
		Assert.NotNull (Find ("RestartDead"));
		// After a second death only RestartDead is offered, so revive works once per game.
		Assert.Null (Find ("Revive"));
	}

	[Fact]
	public void GameOverShowsOneInterstitial ()
	{
		Play ();
		// Output captures console lines over the whole 15 seconds, covering death and the death
		// screen.
		string output = Output ("tilt -1", "wait 15");
		Assert.Single (output.Split ('\n'), l => l.Contains ("Ad: interstitial shown"));
	}

	[Fact]
	public void AnimatedTextureStepsThroughItsFramesOnTheSharedMaterial ()
	{
		Play ();
		var animated = Get<AnimatedTexture> ("Water");
		// Water2 shares its material with Water's animation, so frame changes show through
		// Water2's sharedMaterial.
		Material shared = Get<MeshRenderer> ("Water2").sharedMaterial;
		Texture first = shared.GetTexture ("_MainTex");
		Run ("wait 0.1");
		Texture second = shared.GetTexture ("_MainTex");
		Assert.NotEqual (first, second);
		Assert.Contains (second, animated.frames);
	}
}
