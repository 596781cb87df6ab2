/*
 * Destroys its object once the TimeDestroy countdown reaches zero; a start value of zero or less
 * destroys it on the first frame.
 */
using UnityEngine;

public class _destroyObj : MonoBehaviour 
{
	public float TimeDestroy;
	void Update () 
	{
		if (TimeDestroy > 0) 
		{
			TimeDestroy -= Time.deltaTime;
		}

		if (TimeDestroy <= 0) 
		{
			Destroy (gameObject);
		}
	}
}
