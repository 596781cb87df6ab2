/*
 * On start, points the main camera's _lookAt component at this object.
 */
using UnityEngine;

public class _DeadBody : MonoBehaviour 
{
	void Start () 
	{
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<_lookAt> ().Target = transform.gameObject;
	}
}
