/*
 * When a collider tagged ZOMBIE1 enters this trigger, deals the player's RailGunrDmg to its
 * zombieProperties, using the PlayerClass found at start.
 */
using UnityEngine;

public class RailGunDamage : MonoBehaviour
{
    public PlayerClass player;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();

            if (zombie != null)
            {
                zombie.TakeDamage(player.RailGunrDmg);
            }
        }
    }
    



}
