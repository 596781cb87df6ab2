/*
 * Aims a projectile once, at spawn, at the player's current target. It then flies straight ahead
 * at speed until its TimeToDead lifetime runs out.
 */
using UnityEngine;

public class BulletShot : MonoBehaviour 
{
	public GameObject Player;
	public GameObject LookObj;
	public float speed, TimeToDead;

	void Start () 
	{
		Player = GameObject.FindGameObjectWithTag ("Player");
		LookObj = Player.GetComponent<_player> ().FindObj.gameObject;
		transform.LookAt (LookObj.transform.position);
	}

	void Update () 
	{
		TimeToDead -= Time.deltaTime;

		// Destroy takes effect at the end of the frame, so the move below still runs on the last
		// frame.
		if (TimeToDead <= 0) 
		{
			Destroy (gameObject);
		}

		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
