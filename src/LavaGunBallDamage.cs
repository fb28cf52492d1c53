using UnityEngine;

/// <summary>
/// Lava projectile that spawns a splash and destroys itself on hitting a zombie with
/// zombieProperties or a wall.
/// </summary>
public class LavaGunBallDamage : MonoBehaviour
{
    public  PlayerClass player;

    public GameObject splash;

    private void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
           
            // A ZOMBIE1-tagged collider without zombieProperties is passed through, with no splash
            // and no destroy.
            if (collision.GetComponent<zombieProperties>() != null )
            {
                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }

               
                Destroy(this.gameObject);
            }

        }

        if (collision.CompareTag("WALL"))
        {

                if (splash != null)
                {
                    Instantiate(splash, transform.position, Quaternion.identity);
                }


                Destroy(this.gameObject);

        }

    }
   


}
