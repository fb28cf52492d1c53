/*
 * Applies the player's current ArchersDmg to each ZOMBIE1-tagged collider with zombieProperties
 * that enters the trigger. The damage value is read from PlayerClass at the moment of the hit.
 */
using UnityEngine;

public class archersdamage : MonoBehaviour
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
                zp.TakeDamage(player.ArchersDmg);
            }


        }

    }

}
