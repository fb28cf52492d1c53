using UnityEngine;

public class bulletDamage : MonoBehaviour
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
                // The bullet is destroyed only after damaging a zombie, so it passes through
                // tagged objects without zombieProperties.
                zp.TakeDamage(player.bulletDmg);
                Destroy(gameObject);
            }
            
            
        }
        
    }
}
