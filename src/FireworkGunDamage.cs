/*
 * On its first contact with a ZOMBIE1 collider that has zombieProperties, this projectile deals
 * FireworkGunDmg. A WALL-tagged collider takes no damage. Either way it spawns splash if one is
 * set and destroys itself.
 */
using UnityEngine;

public class FireworkGunDamage : MonoBehaviour
{
    public PlayerClass player;
    public GameObject splash;
    private bool hasHit;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Destroy takes effect at the end of the frame, so a second contact in the same step is
        // ignored here.
        if (hasHit) return;
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            // A ZOMBIE1 collider without zombieProperties gets no damage and does not stop the
            // projectile.
            if (zp != null)
            {
                zp.TakeDamage(player.FireworkGunDmg);
                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }
                hasHit = true;
                Destroy(gameObject);
            }
        }
        if (collision.CompareTag("WALL"))
        {
            if (splash != null)
            {
                Instantiate(splash, transform.position, Quaternion.identity);
            }
            hasHit = true;
            Destroy(gameObject);
        }
    }
}
