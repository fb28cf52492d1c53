/*
 * A projectile that destroys itself after lifetime seconds or when it touches a Player-tagged
 * collider, dealing damage only if that object has PlayerClass and isn't levelling up.
 */
using UnityEngine;

public class zombiebullet : MonoBehaviour
{
    public float lifetime = 5f;
    public int damage = 15;

    void Start()
    {
        Destroy(gameObject, lifetime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerClass player = other.GetComponent<PlayerClass>();
            if (player != null)
            {
                if (!player.canLevel)
                {
                    player.takedamage(damage);
                }
            }
            Destroy(gameObject);
        }
    }
}
