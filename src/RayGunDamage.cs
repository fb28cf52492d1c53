using UnityEngine;

/// <summary>
/// Projectile that damages the first tagged enemy it touches, spawns an optional splash, and is
/// destroyed on enemy or wall contact.
/// </summary>
public class RayGunDamage : MonoBehaviour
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
            zombieProperties zombie = collision.GetComponent<zombieProperties>();

            if (zombie != null)
            {
                zombie.TakeDamage(player.RayGunDmg);

               if(splash != null) Instantiate(splash,transform.position,Quaternion.identity);

                // Destroyed on the first hit, so one projectile never damages two enemies.
                hasHit = true;
                Destroy(gameObject);

            }
        }
        if (collision.CompareTag("WALL"))
        {
            if (splash != null) Instantiate(splash, transform.position, Quaternion.identity);
            hasHit = true;
            Destroy(gameObject);
        }
    }
    



}
