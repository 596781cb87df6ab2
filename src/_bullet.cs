/*
 * Gives a spawned rigidbody one random upward impulse and one sideways impulse at start, each
 * between half and all of JumpForce. When IsHitEnemy is set, the sideways push can go either way,
 * from -JumpForce to JumpForce.
 */
using UnityEngine;

public class _bullet : MonoBehaviour 
{
	public bool IsHitEnemy;
	public float JumpForce;
	public Rigidbody Rb;

	void Start () 
	{
		Rb = transform.GetComponent<Rigidbody>();
		if (IsHitEnemy == false) 
		{
			Rb.AddForce (transform.up * Random.Range (JumpForce / 2, JumpForce), ForceMode.Impulse);
			Rb.AddForce (transform.right * Random.Range (JumpForce / 2, JumpForce), ForceMode.Impulse);
		}
		if (IsHitEnemy == true) 
		{
			Rb.AddForce (transform.up * Random.Range (JumpForce / 2, JumpForce), ForceMode.Impulse);
			Rb.AddForce (transform.right * Random.Range (-JumpForce, JumpForce), ForceMode.Impulse);
		}
	}
}
