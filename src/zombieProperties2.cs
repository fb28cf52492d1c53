using UnityEngine;
using System.Collections;

public class zombieProperties2 : MonoBehaviour
{
    public float health = 150f;
    public SpriteRenderer sprite;
    public GameObject deathParticlesObj;       // Particle effect on death
    public Transform deathParticleSpawn;
    public PlayerClass playerC;
    public AudioSource source;
    public AudioClip hurtClip;
    public GameObject expDrop;
    public int expClump;
    public GameObject healthDrop;
    public int healthClump;

    [Header("Shooting Settings")]
    public GameObject bulletPrefab;            // The projectile to spawn
    public Transform firePoint;                // Where bullets spawn from
    public float fireRate = 2f;                // Seconds between shots

    private float shootTimer;

    void Start()
    {
        // Overrides whatever health was set in the inspector; every instance starts at 150.
        health = 150f;
        // If not assigned in the editor, try to find it
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
    }

    void ShootAtPlayer()
    {
        // Without a prefab or a player to aim at, no shot is fired and the timer still resets in
        // FixedUpdate.
        if (bulletPrefab == null || playerC == null) return;

        // Spawn a bullet toward player's current position
        GameObject bullet = Instantiate(bulletPrefab, firePoint.position, Quaternion.identity);

        // Optionally set the bullet direction to track the player's current position
        Vector2 direction = (playerC.transform.position - firePoint.position).normalized;
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        if (bulletRb != null)
        {
            // Fixed speed, independent of any inspector setting on this component.
            float projectileSpeed = 8f;
            bulletRb.velocity = direction * projectileSpeed;
        }
    }

    public void TakeDamage(float damage)
    {
        // A zombie already killed this frame takes no more hits, so Die runs only once.
        if (health <= 0) return;
        health -= damage;
        StartCoroutine(hurtFlicker());
        source.PlayOneShot(hurtClip);

        if (health <= 0)
        {
            Die();
        }
    }

    public void FixedUpdate()
    {
        // Increment shoot timer
        shootTimer += Time.deltaTime;
        if (playerC != null && shootTimer >= fireRate)
        {
            ShootAtPlayer();
            shootTimer = 0f;
        }
    }
    void Die()
    {
        playerC.cubeKillCounter++;
        playerC.cubeKillCounterInSession++;

        GameObject deathParticles = Instantiate(deathParticlesObj, deathParticleSpawn.position, deathParticleSpawn.rotation);
        // The particle object removes itself after 2 seconds.
        Destroy(deathParticles, 2);

        DropExp();
        DropHealth();

        Destroy(gameObject);
    }
    void DropExp()
    {
        // The int overload excludes the upper bound, so this drops 1 to 4 exp orbs.
        expClump = Random.Range(1, 5);
        for (int i = 0; i < expClump; i++)
        {
            // Instantiate the exp at the zombie's position
            GameObject spawnedExp = Instantiate(expDrop, transform.position, Quaternion.identity);

            // Apply some random force so the exp "explodes" outward
            Rigidbody2D expRb = spawnedExp.GetComponent<Rigidbody2D>();
            if (expRb != null)
            {
                // Normalising puts every drop on the unit circle, so only the force varies, from 5
                // to 10.
                Vector2 randomDir = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f); // tweak as needed
                expRb.AddForce(randomDir * randomForce, ForceMode2D.Impulse);

                // Add random torque for spin
                float randomTorque = Random.Range(-100f, 100f); // tweak as needed
                expRb.AddTorque(randomTorque);
            }
        }
    }
    void DropHealth()
    {
        // Yields 0 or 1: a 50% chance of a single health drop.
        healthClump = Random.Range(0, 2);
        for (int i = 0; i < healthClump; i++)
        {
            // Instantiate the health drop at the zombie's position
            GameObject spawnedHeal = Instantiate(healthDrop, transform.position, Quaternion.identity);

            // Apply some random force so the health drop "explodes" outward
            Rigidbody2D healRb = spawnedHeal.GetComponent<Rigidbody2D>();
            if (healRb != null)
            {
                Vector2 randomDir = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f); // tweak as needed
                healRb.AddForce(randomDir * randomForce, ForceMode2D.Impulse);

                // Add random torque for spin
                float randomTorque = Random.Range(-100f, 100f); // tweak as needed
                healRb.AddTorque(randomTorque);
            }
        }
    }

    private IEnumerator hurtFlicker()
    {
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.red;
        yield return new WaitForSeconds(0.05f);
        // Restores this zombie's base tint after the black-then-red flash, 0.1 s in total.
        sprite.color = new Color32(90, 204, 137, 255);
    }
}
