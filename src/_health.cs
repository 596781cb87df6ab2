using UnityEngine;

/// <summary>
/// Health of the player, a bot or an enemy turret. At 0 or less the player dies into the death
/// screen, a bot plays its own death once, and anything else is destroyed.
/// </summary>
public class _health : MonoBehaviour 
{
	public int Health;
	public GameObject DeadBody;

	void Update () 
	{
		if (Health <= 0) 
		{
			if (GetComponent<_player> () != null) 
			{
				Instantiate (DeadBody, transform.position, transform.rotation);
				GameObject Camera = GameObject.FindGameObjectWithTag ("MainCamera");
				Camera.GetComponent<_gameInterface> ().IsDead = true;
				Camera.GetComponent<_advertice> ().isGameOver = true;
				gameObject.SetActive (false);
			}
			else if (GetComponent<_bot> () != null) 
			{
				// StopFire latches once the bot has died, so Dead is set only once.
				if (GetComponent<_bot> ().StopFire == false) 
				{
					GetComponent<_bot> ().Dead = true;
				}
			}
			else 
			{
				Destroy (gameObject);
			}
		}
	}
}
