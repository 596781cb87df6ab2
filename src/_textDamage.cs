/*
 * Shows the per-shot damage, 10 plus the player's IsPower, matching what _player subtracts per
 * hit.
 */
using UnityEngine;

public class _textDamage : MonoBehaviour
{
    public GameObject Player;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        GetComponent<TextMesh>().text = string.Empty + (10 + Player.GetComponent<_activator>().IsPower);
    }
}
