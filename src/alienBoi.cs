/*
 * Drives a helper that chases and damages the nearest ZOMBIE1-tagged collider within its detection
 * radius, and otherwise wanders around the player. Each Update counts down the attack timer and
 * rescans for the closest zombie. It then moves toward that zombie, attacks it once in range, or
 * moves toward an idle point that is re-picked every idleUpdateInterval seconds.
 */
using UnityEngine;

public class alienBoi : MonoBehaviour
{
    public Transform player;
    public PlayerClass playerC;
    public float moveSpeed = 5f;
    public float idleDistanceFromPlayer = 2.5f;
    public float detectionRadius = 5f;
    public float attackRange = 1f;  // Attack zombies if inside this distance
    public float attackCooldown = 1f;

    private float attackTimer = 0f;
    private Transform currentTarget;

    private Vector2 currentIdleTarget;     // Stores a random offset around player
    public float idleUpdateInterval = 1f;  // How often to update target
    private float idleUpdateTimer;

    void Start()
    {
        // Find player
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
    }

    void Update()
    {
        attackTimer -= Time.deltaTime;
        FindZombieTarget();

        if (currentTarget != null)
        {
            float distToTarget = Vector2.Distance(transform.position, currentTarget.position);

            if (distToTarget > attackRange)
            {
                MoveTowards(currentTarget.position);
            }
            else
            {
                TryAttack(currentTarget);
            }
        }
        else
        {
            // Idle behavior: move toward a random position near the player
            idleUpdateTimer -= Time.deltaTime;
            if (idleUpdateTimer <= 0f)
            {
                // Normalizing insideUnitCircle gives a random direction, so the idle point lies
                // exactly idleDistanceFromPlayer from where the player stood when the point was
                // picked. With the default of 2.5, it is 2.5 units away.
                Vector2 randomOffset = Random.insideUnitCircle.normalized * idleDistanceFromPlayer;
                currentIdleTarget = (Vector2)player.position + randomOffset;
                idleUpdateTimer = idleUpdateInterval;
            }

            MoveTowards(currentIdleTarget);
        }
    }

    void MoveTowards(Vector2 targetPos)
    {
        transform.position = Vector2.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);
    }

    void FindZombieTarget()
    {
        // Distances are measured between transform positions, not collider edges. The target is
        // replaced every frame by whichever zombie is closest.
        Collider2D[] zombies = Physics2D.OverlapCircleAll(transform.position, detectionRadius);
        float closestDist = Mathf.Infinity;
        Transform closestZombie = null;

        foreach (var col in zombies)
        {
            if (col.CompareTag("ZOMBIE1"))
            {
                float dist = Vector2.Distance(transform.position, col.transform.position);
                if (dist < closestDist)
                {
                    closestDist = dist;
                    closestZombie = col.transform;
                }
            }
        }

        currentTarget = closestZombie;
    }

    void TryAttack(Transform zombieTransform)
    {
        if (attackTimer > 0f) return;

        zombieProperties zp = zombieTransform.GetComponent<zombieProperties>();
        if (zp != null)
        {
            zp.TakeDamage(playerC.RayGunSplashDmg);
            // The cooldown restarts only after damage is dealt, so a target without
            // zombieProperties takes no damage and leaves the timer running down.
            attackTimer = attackCooldown;
        }
    }
}
