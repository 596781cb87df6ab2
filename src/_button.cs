/*
 * Holds a press flag: IsClick is true from mouse down to mouse up, unless a reader clears it
 * first.
 */
using UnityEngine;

public class _button : MonoBehaviour 
{
	public bool IsClick;

	void OnMouseDown()
	{
		IsClick = true;
	}

	void OnMouseUp()
	{
		IsClick = false;
	}
}
