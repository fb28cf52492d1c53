/*
 * Flame projectile that deals FlameThrowerDmg on touching a ZOMBIE1 collider with
 * zombieProperties, then destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class flameDamage : MonoBehaviour
{
    public PlayerClass player;
    private List<zombieProperties> zombiesInBullet = new List<zombieProperties>();
    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();

    }

    

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            // A ZOMBIE1 collider without zombieProperties takes no damage and does not remove the
            // flame.
            if (zp != null)
            {
                zp.TakeDamage(player.FlameThrowerDmg);
                Destroy(gameObject);
            }
        }
    }
}
