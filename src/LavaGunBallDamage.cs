/*
 * Lava projectile that bursts on impact. Touching a ZOMBIE1-tagged object that has
 * zombieProperties, or anything tagged WALL, spawns the optional splash prefab at the projectile's
 * position and destroys the projectile.
 */
using UnityEngine;

public class LavaGunBallDamage : MonoBehaviour
{
    public  PlayerClass player;

    public GameObject splash;
    private bool hasHit;

    private void Start()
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
           
            // A ZOMBIE1-tagged collider without zombieProperties is passed through without
            // bursting.
            if (collision.GetComponent<zombieProperties>() != null )
            {
                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }

               
                hasHit = true;
                Destroy(this.gameObject);
            }

        }

        // Walls need no component check, so any WALL-tagged contact bursts the ball.
        if (collision.CompareTag("WALL"))
        {

                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }


                hasHit = true;
                Destroy(this.gameObject);

        }

    }
   


}
