/*
 * Each frame, eases this object's height toward Head's height by the fraction speed of the
 * remaining gap, leaving x and z alone.
 */
using UnityEngine;

public class _camera : MonoBehaviour 
{
	public Transform Head;
	public float speed;
	void Start () 
	{
	}

	void Update () 
	{
		Vector3 pos = new Vector3 (transform.position.x, Head.position.y, transform.position.z);
		transform.position = Vector3.Lerp (transform.position, pos, speed);
	}
}
