/*
 * Turns this object toward Target every frame. When Player is set, it also follows the player's x
 * position and keeps its own y and z.
 */
using UnityEngine;

public class _lookAt : MonoBehaviour 
{
	public GameObject Target, Player;

	void Update () 
	{
		if (Target != null) 
		{
			transform.LookAt (Target.transform.position);
		}
		if (Player != null) 
		{
			transform.position = new Vector3 (Player.transform.position.x, transform.position.y, transform.position.z);
		}
	}
}
