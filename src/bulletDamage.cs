using UnityEngine;

public class bulletDamage : MonoBehaviour
{
    public PlayerClass player;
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
            if (zp != null)
            {
                // The bullet is destroyed only after damaging a zombie, so it passes through
                // tagged objects without zombieProperties.
                zp.TakeDamage(player.bulletDmg);
                hasHit = true;
                Destroy(gameObject);
            }
            
            
        }
        
    }
}
