/*
 * Each physics step, this missile turns toward the mouse cursor by at most
 * HommingMissileRotateSpeed degrees per second and flies along its up axis at HommingMissileSpeed.
 * On its first ZOMBIE1 hit it deals HommingMissileDmg, spawns splashParticle and destroys itself.
 * Above level 9 it also scatters four explodemines with random impulse and spin.
 */
using UnityEngine;

public class HommingMissile : MonoBehaviour
{
    private Rigidbody2D rb;
    public GameObject splashParticle;
    public GameObject explodemines;
    private PlayerClass playerC;
    private bool hasHit;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
    }

    void FixedUpdate()
    {
        // World-space direction to the cursor. The z component is dropped when it becomes a Vector2.
        Vector2 directionToMouse = (Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position).normalized;
        // Subtracting 90 turns the atan2 angle, measured from +x, into one for the up axis. A
        // cursor straight to the right (0°) gives -90.
        float targetAngle = Mathf.Atan2(directionToMouse.y, directionToMouse.x) * Mathf.Rad2Deg - 90f;
        // With a rotate speed of 180 and fixedDeltaTime 0.02, the missile turns at most 3.6° per
        // step.
        float maxTurnThisFrame = playerC.HommingMissileRotateSpeed * Time.fixedDeltaTime;
        float newRotation = Mathf.MoveTowardsAngle(rb.rotation, targetAngle, maxTurnThisFrame);
        rb.MoveRotation(newRotation);
        // Velocity is overwritten each step, so speed stays at HommingMissileSpeed whatever else
        // pushes the body.
        rb.velocity = transform.up * playerC.HommingMissileSpeed;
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
                // Levels 10 and up take this branch. It repeats the shared damage and splash and
                // returns early, so they are not applied twice.
                if (playerC.HommingMissileCurrentLevel > 9)
                {
                    zp.TakeDamage(playerC.HommingMissileDmg);
                    Instantiate(splashParticle, transform.position, Quaternion.identity);
                    for (int i = 0; i < 4; i++)
                    {
                        GameObject spawnedMine = Instantiate(explodemines, transform.position, Quaternion.identity);
                        Rigidbody2D mineRb = spawnedMine.GetComponent<Rigidbody2D>();
                        if (mineRb != null)
                        {
                            // A normalized point in the unit circle gives a random direction.
                            // Impulse strength is 5 to 10 and torque is -100 to 100.
                            Vector2 randomDirection = Random.insideUnitCircle.normalized;
                            float speed = Random.Range(5f, 10f);
                            mineRb.AddForce(randomDirection * speed, ForceMode2D.Impulse);
                            float spinSpeed = Random.Range(-100f, 100f);
                            mineRb.AddTorque(spinSpeed);
                        }
                    }
                    hasHit = true;
                    Destroy(gameObject);
                    return;
                }
                zp.TakeDamage(playerC.HommingMissileDmg);
                Instantiate(splashParticle, transform.position, Quaternion.identity);
                hasHit = true;
                Destroy(gameObject);
            }
        }

        
    }

}
