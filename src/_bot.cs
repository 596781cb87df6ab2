/*
 * Controls a stationary shooting enemy. While alive, it shows its selection marker when _player's
 * FindObj points at it. When within 23 units of the player, it takes Damage from the player's
 * _health every 0.5 seconds, with a muzzle flash and a sound. Once Dead becomes true, a one-time
 * death sequence switches the animator, enables the _destroyObj timer and returns the player's aim
 * to TargetForShoot. Clicking the bot makes it the player's target.
 */
using UnityEngine;

public class _bot : MonoBehaviour 
{
	public Animator anim;
	public Transform FindObj;
	public float LookIKWeight, headWeight, spineWeight, eyebWeight, 
	climbWeight, DistToPlayer, MinDist, FireTime;
	public int  Damage;

	public GameObject Player, MuzzleFlash, IsChoiseMe, FireSound, ChoiseSound, DeadSound, clickMe;
	public bool Dead, StopFire;
	public _destroyObj DestroyScript;
	void Start () 
	{
		IsChoiseMe.SetActive (false);
		anim.SetBool ("Idle", true);
		anim.SetBool ("Run", false);
		MuzzleFlash.SetActive (false);
		Player = GameObject.FindGameObjectWithTag ("Player");
		FindObj = GameObject.FindGameObjectWithTag ("IsTarget").transform;
	}

	void Update () 
	{
		if (Dead == false && StopFire == false) 
		{
			if (FireTime > 0) 
			{
				FireTime -= Time.deltaTime;
			}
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
			DistToPlayer = Vector3.Distance (transform.position, Player.transform.position);
			// After a shot FireTime is 0.5; at 60 fps that is about 30 frames before the next hit.
			// The flash stays on only for the frame of the shot.
			if (DistToPlayer < 23 && FireTime <= 0) 
			{
				Player.GetComponent<_health> ().Health -= Damage;
				MuzzleFlash.SetActive (true);
				Instantiate (FireSound, transform.position, Quaternion.identity);
				FireTime = 0.5f;
			} 
			else 
			{
				MuzzleFlash.SetActive (false);
			}
		}
		if (Dead == true) 
		{
			anim.SetBool ("Dead", true);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Run", false);
			DestroyScript.enabled = true;
			Player.transform.GetComponent<_player>().FindObj = Player.transform.GetComponent<_player>().TargetForShoot.transform;
			Instantiate (DeadSound, transform.position, Quaternion.identity);
			// Dead is cleared at once and StopFire stays true, so this block runs only once and
			// the firing block stays off from then on.
			Dead = false;
			StopFire = true;
		}
	}

	void OnAnimatorIK(int layerIndex)
	{
		if (Dead == false) 
		{
			anim.SetLookAtWeight (LookIKWeight, headWeight);

			if (FindObj != null) 
			{
				// The look point sits 5.5 units below the target's position.
				anim.SetLookAtPosition (new Vector3 (FindObj.position.x, FindObj.position.y - 5.5f, FindObj.position.z));
			}
		}
	}

	/// <summary>
	/// Unity sends this only to objects with a collider; it replaces whatever target the player
	/// had.
	/// </summary>
	void OnMouseDown()
	{
		Player.transform.GetComponent<_player> ().FindObj = this.transform;
		Instantiate (ChoiseSound, transform.position, Quaternion.identity);
	}
}
