/*
 * Applies the saved character and weapon choice when the player object wakes. It reads both
 * indices from PlayerPrefs and shows only the matching skin and weapon. It passes that weapon's
 * muzzle flash and bullet spawn to _player, and adds the skin's health bonus to _health.
 */
using UnityEngine;

public class _activator : MonoBehaviour 
{
	public int IsSkin, IsWeapon, IsPower, IsHealth;
	public int[] SkinHealth;
	public int[] WeaponPower;

	public GameObject[] Skins, Weapons, MuzzleFlashs, BulletSpawns;
	public GameObject Me;

	void Awake () 
	{
		Me = transform.gameObject;
		// Missing keys read as 0, so the first skin and weapon are the default. Each index must
		// fit every array it is used on.
		IsSkin = PlayerPrefs.GetInt ("ChTake");
		IsWeapon = PlayerPrefs.GetInt ("WTake");

		IsPower = WeaponPower [IsWeapon];
		IsHealth = SkinHealth [IsSkin];
		Me.GetComponent<_player>().MuzleFlash = MuzzleFlashs [IsWeapon];
		Me.GetComponent<_player>().BulletUpSpawn = BulletSpawns [IsWeapon];
		for (int i = 0; i < Skins.Length; i++) 
		{
			if (i != IsSkin) 
			{
				Skins [i].SetActive (false);
			}
			if (i == IsSkin) 
			{
				Skins [i].SetActive (true);
			}
		}
		for (int k = 0; k < Weapons.Length; k++) 
		{
			if (k != IsWeapon) 
			{
				Weapons [k].SetActive (false);
			}
			if (k == IsWeapon) 
			{
				Weapons [k].SetActive (true);
			}
		}

		// This adds to the Health that _health already holds; it does not set it.
		transform.GetComponent<_health> ().Health += SkinHealth [IsSkin];
	}
}
