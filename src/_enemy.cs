/*
 * Drives an enemy gunner that keeps its gun aimed at the IsTarget object. Once _player reports
 * StartGame, it fires on a random timer. Each shot takes 15 health from the player, spawns hit and
 * sound objects, and shows the flash for that frame. It also mirrors the player's selection in its
 * marker objects and becomes the player's target when clicked.
 */
using UnityEngine;

public class _enemy : MonoBehaviour 
{
	public float TimeFire, TimeToFire;
    
	public GameObject Gun, Player, Target, Bullet, Flash, SoundFire, SoundChoise;
	public GameObject BulletSpawn, TimeToFireText; 
	public GameObject HitPlayer, IsChoiseMe, FireSound, ChoiseSound, clickMe;

	void Start () 
	{
		IsChoiseMe.SetActive (false);
		// The int overload excludes the upper bound, so the first shot waits 4 to 8 whole seconds
		// and later ones 5 to 14.
		TimeToFire = Random.Range(4, 9);
		Player = GameObject.FindGameObjectWithTag ("Player");
		Target = GameObject.FindGameObjectWithTag ("IsTarget");
	}

	void Update () 
	{
		if (Player != null) 
		{
			if (Player.transform.GetComponent<_player> ().FindObj == transform) 
			{
				IsChoiseMe.SetActive (true);
				clickMe.SetActive (false);
			}
			else
			{
				IsChoiseMe.SetActive (false);
				clickMe.SetActive (true);
			}
			// Before StartGame the timer is frozen, so the first shot always comes that many
			// seconds after the game starts.
			if (Player.GetComponent<_player> ().StartGame == true) 
			{
				if (TimeToFire > 0) 
				{
					TimeToFire -= Time.deltaTime;
				}
				Gun.transform.LookAt (Target.transform.position);
				if (TimeToFire <= 0) 
				{
					Flash.SetActive (true);
					Player.GetComponent<_health> ().Health -= 15;
					Instantiate (HitPlayer, Target.transform.position, Quaternion.identity);
					Instantiate (FireSound, transform.position, Quaternion.identity); 
					TimeToFire = Random.Range(5, 15);
				}
				else 
				{
					Flash.SetActive (false);
				}
			} 

			else 
			{
				Gun.transform.LookAt (Target.transform.position);
				Flash.SetActive (false);
			}
		}
	}

	void OnMouseDown()
	{
		Player.transform.GetComponent<_player> ().FindObj = this.transform;
		Instantiate (ChoiseSound, transform.position, Quaternion.identity);
	}
}
