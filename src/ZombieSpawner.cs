using System.Collections;
using UnityEngine;

public class ZombieSpawner : MonoBehaviour
{
    public Transform player;  // Reference to the player's transform
    public PlayerClass playerC;
    public GameObject[] zombieTypes;  // Array of different zombie types (0 = normal, 1 = fast, 2 = tank, 3 = ranged)
    public GameObject bossZombie;
    public float elapsedTime = 0f;

    public float spawnRadius = 10f;  // Spawn range around the player
    public float spawnRate = 2f;     // Time between spawns

    private float bossSpawnTimer = 0f;  // Timer for boss zombie spawn

    void Start()
    {
        // Only the player's script is looked up. The player Transform must be assigned in the
        // inspector or GetSpawnPosition fails.
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
        StartCoroutine(SpawnZombies());   
    }
    public GameObject bossZombie2;
private float bossSpawnTimer2 = 0f;

    public float elapsedTime2;
    // Calm Phase Variables
    public float nextCalmTime = 300f; // 5 minutes
    public float calmDuration = 10f; // Calm lasts 10 seconds
    public bool inCalmPhase = false;
    public float calmTimer = 0f;

    public void Update()
    {
        // Handle calm phase logic
        if (inCalmPhase)
        {
            calmTimer += Time.deltaTime;
            if (calmTimer >= calmDuration)
            {
                inCalmPhase = false; // End calm phase
                // The next calm is measured from the previous threshold, not from when calm ended.
                // With the defaults, calm runs from 300 to 310, then again at 480, 660 and so on.
                nextCalmTime += 180f; // Prepare for next calm phase 
                calmTimer = 0f;
            }
        }
        else
        {
            // elapsedTime keeps growing during calm, so the spawn-rate table resumes at the later
            // bracket afterwards.
            if (elapsedTime >= nextCalmTime)
            {
                inCalmPhase = true; // Start calm phase
            }
        }

        // All timers below freeze while canLevel is true. The calm timer above keeps running, so a
        // calm phase can run out during levelling.
        if (!playerC.canLevel)
        {
            elapsedTime += Time.deltaTime; // Increment elapsed time
            elapsedTime2 += Time.deltaTime; // Increment elapsed time
            bossSpawnTimer += Time.deltaTime; // Increment time for boss zombie spawn
            bossSpawnTimer2 += Time.deltaTime; // Increment time for boss zombie spawn

            // Spawn the boss zombie every 60 seconds
            if (bossSpawnTimer >= 60f)
            {
                SpawnBossZombie();
                // Resetting to zero drops any overshoot, so boss intervals drift slightly later
                // than 60 s.
                bossSpawnTimer = 0f; // Reset boss timer
            }

            if (bossSpawnTimer2 >= 180f)
            {
                SpawnBossZombie2();
                bossSpawnTimer2 = 0f; // Reset boss timer
            }

            // Adjust spawn rate if calm phase is active
            if (inCalmPhase)
            {
                // Calm overrides the time table. With waits of 3 s against up to 0.1 s, spawns
                // thin out sharply.
                spawnRate = 3f; // Slow spawn during calm phase
            }
            else
            {
                // Increase spawn rate over time
                if (elapsedTime > 1440)
                    spawnRate = 0.1f;
                else if (elapsedTime > 1200)
                    spawnRate = 0.2f;
                else if (elapsedTime > 960)
                    spawnRate = 0.3f;
                else if (elapsedTime > 780)
                    spawnRate = 0.4f;
                else if (elapsedTime > 600)
                    spawnRate = 0.5f;
                else if (elapsedTime > 420)
                    spawnRate = 0.6f;
                else if (elapsedTime > 360)
                    spawnRate = 0.7f;
                else if (elapsedTime > 300)
                    spawnRate = 0.8f;
                else if (elapsedTime > 240)
                    spawnRate = 0.9f;
                else if (elapsedTime > 180)
                    spawnRate = 1f;
                else if (elapsedTime > 90)
                    spawnRate = 1.2f;
                else if (elapsedTime > 30)
                    spawnRate = 1.7f;
                else 
                    spawnRate = 2f;
            }
        }
    }

    /// <summary>
    /// Runs for the object's whole lifetime. spawnRate is read at the start of each wait, so a rate
    /// change from Update only applies to the next wait, not the one in progress.
    /// </summary>
    IEnumerator SpawnZombies()
    {
        while (true)
        {
            yield return new WaitForSeconds(spawnRate);

            Vector2 spawnPosition = GetSpawnPosition();
            GameObject zombieToSpawn = GetZombieType();

            // Position and type are still rolled while canLevel is true, but nothing is created,
            // so spawns during levelling are skipped rather than queued.
            if (!playerC.canLevel)
            {
                Instantiate(zombieToSpawn, spawnPosition, Quaternion.identity);
            }
        }
    }

    Vector2 GetSpawnPosition()
    {
        Vector2 playerPos = player.position;
        Vector2 randomDirection;

        do
        {
            // Rejection sampling keeps only points at least spawnRadius from the player, giving a
            // ring from spawnRadius to spawnRadius + 5 (10 to 15 with the defaults).
            randomDirection = Random.insideUnitCircle * (spawnRadius + 5f); // Spawn even further away
        } while (Vector2.Distance(playerPos + randomDirection, playerPos) < spawnRadius); // Ensure it's not too close

        return playerPos + randomDirection;
    }

    GameObject GetZombieType()
    {
        float rand = Random.value;

        // Introduce new types based on elapsed time
        if (elapsedTime > 600 && zombieTypes.Length > 4) // After 10 minutes, introduce Boss Zombie (Type 4)
        {
            // The thresholds are cumulative. Each branch's chance is its bound minus the previous
            // one.
            if (rand < 0.05f)
                return zombieTypes[4]; // Boss Zombie spawn chance at 5%
            else if (rand < 0.1f)
                return zombieTypes[2]; // Tank zombies have a 5% spawn chance
            else if (rand < 0.2f)
                return zombieTypes[3]; // Ranged zombies have a 10% spawn chance
            else if (rand < 0.4f)
                return zombieTypes[1]; // Fast zombies have a 20% spawn chance
            else
                return zombieTypes[0]; // Normal zombies
        }
        else if (elapsedTime > 300 && zombieTypes.Length > 3) // After 5 minutes, introduce Ranged zombies (Type 3)
        {
            if (rand < 0.05f)
                return zombieTypes[3]; // Ranged zombies spawn chance at 5%
            else if (rand < 0.1f)
                return zombieTypes[2]; // Tank zombies have a 5% spawn chance
            else if (rand < 0.4f)
                return zombieTypes[1]; // Fast zombies have a 30% spawn chance
            else
                return zombieTypes[0]; // Normal zombies
        }
        else if (elapsedTime > 120 && zombieTypes.Length > 2) // After 2 minutes, introduce Tank zombies (Type 2)
        {
            if (rand < 0.05f)
                return zombieTypes[2]; // Tank zombies spawn chance at 5%
            else if (rand < 0.4f)
                return zombieTypes[1]; // Fast zombies have a 35% spawn chance
            else
                return zombieTypes[0]; // Normal zombies
        }
        else if (elapsedTime > 60 && zombieTypes.Length > 1) // After 1 minute, introduce Fast zombies (Type 1)
        {
            if (rand < 0.2f)
                return zombieTypes[1]; // Fast zombies spawn chance at 20%
            else
                return zombieTypes[0]; // Normal zombies
        }
        else // Default zombie type (Type 0)
        {
            return zombieTypes[0]; // Normal zombies
        }
    }

    // Function to spawn the boss zombie
    void SpawnBossZombie()
    {
        Vector2 spawnPosition = GetSpawnPosition();
        Instantiate(bossZombie, spawnPosition, Quaternion.identity);
        // Relies on a CameraShake instance existing in the scene when the boss appears.
        CameraShake.instance.shakeDuration = 0.1f;
    }

    void SpawnBossZombie2()
    {
        Vector2 spawnPosition = GetSpawnPosition();
        Instantiate(bossZombie2, spawnPosition, Quaternion.identity);
        CameraShake.instance.shakeDuration = 0.1f;
    }
}
