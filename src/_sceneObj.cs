/*
 * Drives pickups and mines by their distance to the object tagged IsTarget. Coin and health
 * pickups within MinDist glide toward it and are collected inside 0.5 units, adding coins (saved
 * to PlayerPrefs) or player health. A mine inside 1.85 units sets the player's health to zero.
 * Each collected or triggered object spawns a sound prefab and destroys itself.
 */
using UnityEngine;

public class _sceneObj : MonoBehaviour
{
    public bool IsCoint, IsHealth,IsMine;
    public GameObject Player;
    public GameObject Camera;
    public GameObject Target;
    public float IsDist, MinDist;
    public int CointInt, HealthInt;
    public GameObject IsSoundTake, IsSounBahh;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Camera = GameObject.FindGameObjectWithTag("MainCamera");
        Target = GameObject.FindGameObjectWithTag("IsTarget");
    }
    void Update()
    {
        if (Target != null)
        {
            IsDist = Vector3.Distance(transform.position, Target.transform.position);
        }
        if (IsCoint == true || IsHealth == true)
        {
            if (IsDist <= MinDist)
            {
                // Moves at most 35 units per second, so a pickup 7 units away reaches the target
                // in about 0.2 seconds.
                transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, 35 * Time.deltaTime);
            }
        }
        if (IsDist <= .5f)
        {
            if (IsCoint == true)
            {
                // The int Random.Range excludes its upper bound, so each coin adds 1 to 9.
                Camera.GetComponent<_gameInterface>().Money += Random.Range(1, 10);
                PlayerPrefs.SetInt("Coints", Camera.GetComponent<_gameInterface>().Money);
                Instantiate(IsSoundTake, transform.position, Quaternion.identity);

                Destroy(gameObject);
            }
            if (IsHealth == true)
            {
                Player.GetComponent<_health>().Health += HealthInt;
                Instantiate(IsSoundTake, transform.position, Quaternion.identity);

                Destroy(gameObject);
            }
        }
        if(IsMine == true && IsDist <= 1.85f)
        {
            // Subtracting Health from itself leaves exactly 0, whatever its current value.
            Player.GetComponent<_health>().Health -= Player.GetComponent<_health>().Health;
            Instantiate(IsSounBahh, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }


}
