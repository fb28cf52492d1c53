using UnityEngine;

/// <summary>
/// Firework shell. It hits the first zombie for FireworkGunDmg or stops at a wall, leaving a splash
/// and removing itself either way.
/// </summary>
public class FireworkGunDamage : MonoBehaviour
{
    public PlayerClass player;
    public GameObject splash;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            // A ZOMBIE1 without zombieProperties is passed through without the shell being
            // destroyed.
            if (zp != null)
            {
                zp.TakeDamage(player.FireworkGunDmg);
                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }
                Destroy(gameObject);
            }
        }
        if (collision.CompareTag("WALL"))
        {
            if (splash != null)
            {
                Instantiate(splash, transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }
    }
}
