/*
 * At start, moves the object tagged CreatePoint onto this object's position.
 */
using UnityEngine;

public class _pointforcreate : MonoBehaviour
{
    public GameObject Point;
    void Start()
    {
        Point = GameObject.FindGameObjectWithTag("CreatePoint");
        Point.transform.position = transform.position;
    }
}
