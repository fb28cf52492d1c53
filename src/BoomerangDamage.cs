/*
 * Applies the player's current BoomerangDmg to any ZOMBIE1-tagged collider with zombieProperties
 * that enters the trigger. The boomerang is not destroyed, so it can hit several zombies.
 */
using UnityEngine;

public class BoomerangDamage : MonoBehaviour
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
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            if (zp != null)
            {
                zp.TakeDamage(player.BoomerangDmg);
            }


        }

    }
}
