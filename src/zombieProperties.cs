/*
 * Drives one enemy whose behaviour is chosen by boolean variant flags. Start sets health from the
 * first true flag, and Update fires bullets for the shooting variant and chases and dashes for the
 * dashing one. TakeDamage counts health down; at zero, Die credits kills to the shared
 * PlayerClass, spawns particles and scatters pickups sized by variant. Shooting and chasing pause
 * while PlayerClass.canLevel is true. changeToRat instead replaces the enemy with a rat object
 * after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombieProperties : MonoBehaviour
{
    /// <summary>
    /// The flags are checked in else-if chains, so if several are true the first one checked wins,
    /// and the checking order differs between methods.
    /// </summary>
    public bool biteZom = false;
    public bool shootZom = false;
    public bool ZomB1 = false;
    public bool ZomB2 = false;
    public bool fastZom = false;   // speed giver
    public bool dashZom = false;
    public bool teleZom = false;
    public bool snakeZom = false;

    private Rigidbody2D rb;
    /// <summary>
    /// Kept only when no variant flag is set; otherwise Start overwrites it.
    /// </summary>
    public float health = 100f;
    public SpriteRenderer sprite;
    public GameObject deathParticlesObj;       // Particle effect on death
    public Transform deathParticleSpawn;
    public PlayerClass playerC;
    public AudioSource source;
    public AudioClip hurtClip;

    public GameObject expDrop;
    /// <summary>
    /// Drop counts are recomputed per variant on death, and a variant with no branch in a drop
    /// method keeps the inspector value.
    /// </summary>
    public int expClump;
    public GameObject healthDrop;
    public int healthClump;
    public GameObject coinDrop;
    public int coinClump;

    [Header("Shooting Settings")]
    public GameObject bulletPrefab;            // The projectile to spawn
    public Transform firePoint;                // Where bullets spawn from
    public float fireRate = 2f;                // Seconds between shots
    public float bulletSpeed = 4f;             // Custom bullet speed

    /// <summary>
    /// Seconds since the last shot attempt; it grows each frame and resets once fireRate is
    /// reached.
    /// </summary>
    private float shootTimer;

    [Header("dashing Settings")]
    public float dashCooldown = 3f;
    /// <summary>
    /// Probability, from 0 to 1, that a dash starts each time the cooldown runs out.
    /// </summary>
    public float dashChance = 0.3f;
    public float dashForce = 10f;
    public float dashDuration = 0.2f;

    [Header("teleport Settings")]
    public float teleportDistance = 5f;

    private bool isDashing = false;
    /// <summary>
    /// Counts down to the next dash roll.
    /// </summary>
    private float dashTimer;

    private Vector2 movement;

    [Header("powerups list teehee")]
    public List<GameObject> powerUpPrefabs;

    [Header("ratgun")]
    public GameObject ratObj;
    public GameObject ratinfectedparticles;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        if (biteZom == true)
        {
            health = 100;
        }
        else if (shootZom == true)
        {
            health = 150;
        }
        else if (ZomB1 == true)
        {
            health = 600;
        }
        else if (ZomB2 == true)
        {
            health = 1200;
        }
        else if (fastZom == true)
        {
            health = 20;
        }
        else if (dashZom)
        {
            health = 200f;
            // The first dash roll comes dashCooldown seconds after spawning.
            dashTimer = dashCooldown;
        }
        else if (teleZom)
        {
            health = 75f;
        }
        else if (snakeZom)
        {
            health = 115f;
        }

        // If not assigned in the editor, try to find it
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
    }

    public void Update()
    {
        if (shootZom)
        {
            // For the ShootZom variant: increment shoot timer
            shootTimer += Time.deltaTime;
            // With fireRate 2, a shot is attempted about every 2 seconds, and the timer resets
            // even when ShootAtPlayer fires nothing because of range or level-up.
            if (playerC != null && shootTimer >= fireRate)
            {
                ShootAtPlayer();
                shootTimer = 0f;
            }
        }
        if (dashZom)
        {
            dashTimer -= Time.deltaTime;
            // The cooldown restarts whether or not the roll succeeds, so with dashChance 0.3 and
            // dashCooldown 3 about 30% of the 3-second checks start a dash. No roll is taken while
            // a dash is running.
            if (dashTimer <= 0 && !isDashing)
            {
                dashTimer = dashCooldown;
                if (UnityEngine.Random.value <= dashChance)
                    StartCoroutine(Dash());
            }
            if (playerC == null) return;
            // Steps toward the player by 3 times the fixed timestep, except during a dash and
            // while canLevel is set.
            if (!isDashing && !playerC.canLevel)
            {
                Vector2 direction = (playerC.transform.position - transform.position).normalized;
                movement = direction;
                rb.MovePosition(rb.position + movement * 3f * Time.fixedDeltaTime);
            }
        }
    }

    public void TakeDamage(float damage)
    {
        // A zombie already killed this frame takes no more hits, so Die runs only once.
        if (health <= 0) return;
        health -= damage;
        StartCoroutine(hurtFlicker());
        // PlayClipAtPoint plays through its own temporary audio object, so the sound continues
        // after Die destroys this one.
        AudioSource.PlayClipAtPoint(hurtClip, transform.position);

        if (health <= 0)
        {
            Die();
        }
        // If zombie is teleportable, do a quick random teleport whenever hit
        if (teleZom)
        {
            // Each hit, including a killing one, moves this variant teleportDistance units in a
            // random direction.
            Teleport();
        }

    }

    public void changeToRat()
    {
        // Boss variants are never turned into rats.
        if(ZomB1 == false && ZomB2 == false)
        {
            ratinfectedparticles.gameObject.SetActive(true);
            StartCoroutine(begintransition());

        }
    }

    IEnumerator begintransition()
    {
        // Waits the delay stored on PlayerClass, flashes black and red, then spawns a rat here and
        // destroys this enemy. No kill is counted and nothing drops, because Die is not called.
        yield return new WaitForSeconds(playerC.ratTransitiontime);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.red;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.red;
        Instantiate(ratObj, this.transform.position, Quaternion.identity);
        Destroy(this.gameObject);

    }
    /// <summary>
    /// Die needs playerC to be set; Start looks it up when the field is empty.
    /// </summary>
    void Die()
    {
        // Increment kill counters in PlayerClass
        playerC.cubeKillCounter++;
        playerC.cubeKillCounterInSession++;

        // Spawn a particle effect at the zombie's position/rotation
        GameObject deathParticles = Instantiate(deathParticlesObj, deathParticleSpawn.position, deathParticleSpawn.rotation);
        // The particle object is destroyed after 2 seconds, independently of this enemy.
        Destroy(deathParticles, 2);

        // Drop EXP, Health, or Coins based on zombie type
        DropExp();
        DropHealth();
        TryDropPowerUp(transform.position);

        // Only boss variants drop coins.
        if(ZomB1 == true || ZomB2 == true)
        {
            DropCoin();
        }

        Destroy(gameObject);
    }

    void DropExp()
    {
        if (biteZom == true || fastZom == true)
        {
            // Integer Random.Range excludes its upper bound: 1–4 here, 2–4 for shooters and
            // dashers, 15–19 for snakes and 10–19 for bosses.
            expClump = Random.Range(1, 5);
        }
        else if (shootZom == true || dashZom)
        {
            expClump = Random.Range(2, 5);
        }
        else if (snakeZom)
        {
            expClump = Random.Range(15, 20);
        }
        else if (ZomB1 == true || ZomB2 == true)
        {
            expClump = Random.Range(10, 20);
        }

        for (int i = 0; i < expClump; i++)
        {
            GameObject spawnedExp = Instantiate(expDrop, transform.position, Quaternion.identity);
            Rigidbody2D expRb = spawnedExp.GetComponent<Rigidbody2D>();
            if (expRb != null)
            {
                // Each pickup gets an impulse of 5 to 10 in a random unit direction plus a random
                // spin, so the drops scatter outward from one point.
                Vector2 randomDir = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f);
                expRb.AddForce(randomDir * randomForce, ForceMode2D.Impulse);

                float randomTorque = Random.Range(-100f, 100f);
                expRb.AddTorque(randomTorque);
            }
        }
    }

    void DropHealth()
    {
        if (biteZom == true)
        {
            // For the biting variant, 10% of deaths drop 0 or 1 health pickup; otherwise
            // Random.Range(0, 1) can only return 0.
            if (Random.Range(0f, 1f) < 0.1f)
            {
                healthClump = Random.Range(0, 2);
            }
            else
            {
                healthClump = Random.Range(0, 1);
            }
        }
        else if (shootZom == true || fastZom == true || dashZom)
        {
            healthClump = Random.Range(0, 2);
        }
        else if (ZomB1 == true || ZomB2 == true)
        {
            // Bosses drop 2 to 4 health pickups.
            healthClump = Random.Range(2, 5);
        }

        for (int i = 0; i < healthClump; i++)
        {
            GameObject spawnedHeal = Instantiate(healthDrop, transform.position, Quaternion.identity);
            Rigidbody2D healRb = spawnedHeal.GetComponent<Rigidbody2D>();
            if (healRb != null)
            {
                Vector2 randomDir = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f);
                healRb.AddForce(randomDir * randomForce, ForceMode2D.Impulse);

                float randomTorque = Random.Range(-100f, 100f);
                healRb.AddTorque(randomTorque);
            }
        }
    }
    void DropCoin()
    {
        // The first boss variant drops 4 coins and the second drops 6.
        if (ZomB1 == true)
        {
            coinClump = 4;
        }

        else if (ZomB2 == true)
        {
            coinClump = 6;
        }



        for (int i = 0; i < coinClump; i++)
        {
            GameObject spawnedCoin = Instantiate(coinDrop, transform.position, Quaternion.identity);
            Rigidbody2D coinRb = spawnedCoin.GetComponent<Rigidbody2D>();
            if (coinRb != null)
            {
                Vector2 randomDir = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f);
                coinRb.AddForce(randomDir * randomForce, ForceMode2D.Impulse);

                float randomTorque = Random.Range(-100f, 100f);
                coinRb.AddTorque(randomTorque);
            }
        }
    }
    /// <summary>
    /// Besides the 1% roll, the list must be non-empty, and Range(0, Count) gives each prefab an
    /// equal chance.
    /// </summary>
    public void TryDropPowerUp(Vector2 position)
    {
        // Random.Range(1,101) gives 1% chance on the value '1'
        if (Random.Range(1, 101) == 1 && powerUpPrefabs.Count > 0)
        {
            // Pick a random powerUp from the list
            int index = Random.Range(0, powerUpPrefabs.Count);
            Instantiate(powerUpPrefabs[index], position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Flashes black, then red, for 0.05 s each and then restores the variant's base tint; with no
    /// variant flag set, the colour is left unchanged.
    /// </summary>
    private IEnumerator hurtFlicker()
    {
        if (biteZom == true || dashZom)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(90, 204, 137, 255);
        }
        else if (shootZom == true)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(183, 134, 28, 255);
        }
        else if (ZomB1 == true)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(90, 204, 137, 255);
        }
        else if (ZomB2 == true)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(90, 40, 115, 255);
        }
        else if (fastZom == true)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(59, 150, 190, 255);
        }
        else if (teleZom)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(105, 48, 185, 255);
        }
        else if (snakeZom)
        {
            sprite.color = Color.black;
            yield return new WaitForSeconds(0.05f);
            sprite.color = Color.red;
            yield return new WaitForSeconds(0.05f);
            sprite.color = new Color32(45, 152, 88, 255);
        }
    }

    public void ShootAtPlayer()
    {
        // The bullet is aimed at the player's position at the moment of firing and launched at
        // bulletSpeed.
        if (!playerC.canLevel)
        {
            if (bulletPrefab == null || playerC == null)
                return;

            float dist = Vector2.Distance(transform.position, playerC.transform.position);
            if (dist > 10) // only shootie if the player is farther than 10
            {
                GameObject bullet = Instantiate(bulletPrefab, firePoint.position, Quaternion.identity);
                Vector2 direction = (playerC.transform.position - firePoint.position).normalized;
                Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

                if (bulletRb != null)
                {
                    bulletRb.velocity = direction * bulletSpeed;
                }
            }
        }
    }


    private IEnumerator Dash()
    {
        isDashing = true;

        // Perform a quick burst in a random direction
        Vector2 randomDir = UnityEngine.Random.insideUnitCircle.normalized;
        // The burst sets velocity directly to dashForce in a random direction and zeroes it after
        // dashDuration; isDashing blocks chasing and new rolls meanwhile.
        rb.velocity = randomDir * dashForce;

        yield return new WaitForSeconds(dashDuration);

        rb.velocity = Vector2.zero;
        isDashing = false;
    }

    private void Teleport()
    {
        // Pick a random direction and multiply by teleportDistance
        Vector2 randomDir = UnityEngine.Random.insideUnitCircle.normalized;
        // The zombie moves by writing the transform directly, so it jumps instantly instead of
        // travelling through physics.
        Vector2 newPos = (Vector2)transform.position + randomDir * teleportDistance;

        // Instantly move the zombie
        transform.position = newPos;
    }
}
