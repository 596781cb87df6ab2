using UnityEngine;

public class _createPoint : MonoBehaviour 
{
	public float TimeSpawn = 3.5f;
	public GameObject ObjectForDestroy;
	public GameObject Player;
	public GameObject[] Scenes;
	public float MaxDist;

	/// <summary>
	/// Once the player is within MaxDist, this spawns scenery here and destroys ObjectForDestroy.
	/// </summary>
	void Update () 
	{
		TimeSpawn -= Time.deltaTime;
		if (Vector3.Distance (transform.position, Player.transform.position) <= MaxDist) 
		{
			if (TimeSpawn <= 0) 
			{
				// The int overload of Random.Range excludes the upper bound, so any of Scenes can come.
				Instantiate (Scenes [Random.Range (0, Scenes.Length)], transform.position, transform.rotation);
				TimeSpawn = 3;
			}
			else 
			{
				Instantiate (Scenes [0], transform.position, transform.rotation);
			}
			Destroy (ObjectForDestroy.gameObject);
		}
	}
}
