/*
 * Makes a short-lived critter that wanders around its spawn point, then flashes colours and dies
 * after about 4.45 seconds. The wander and decay coroutines start together in Start and run
 * independently. At death the decay coroutine spawns particles, drops one exp pickup with a random
 * impulse, and destroys the object, which also ends the wander loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ratmoving : MonoBehaviour
{
    public float moveSpeed = 2f;
    public float moveRadius = 5f;
    public float waitTimeMin = 1f;
    public float waitTimeMax = 3f;

    public SpriteRenderer sprite;
    /// <summary>
    /// Every wander target is chosen around this spawn point, not the current position, so the rat
    /// never strays more than moveRadius from where it started.
    /// </summary>
    private Vector2 startPosition;
    private Vector2 targetPosition;
    private bool isMoving = false;

    public GameObject deathParticlesObj;
    public Transform deathParticleSpawn;

    public GameObject expDrop;

    void Start()
    {
        startPosition = transform.position;
        StartCoroutine(WanderRoutine());
        StartCoroutine(startdecaying());
    }

    IEnumerator WanderRoutine()
    {
        while (true)
        {
            targetPosition = startPosition + UnityEngine.Random.insideUnitCircle * moveRadius;
            isMoving = true;

            // MoveTowards never overshoots, so the loop ends once the rat is within 0.1 of the
            // target; the next target is then picked after a wait.
            while (Vector2.Distance(transform.position, targetPosition) > 0.1f)
            {
                transform.position = Vector2.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

                // Face the direction of movement
                Vector2 direction = targetPosition - (Vector2)transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                // The -90 offset points the sprite's up axis along the direction of travel.
                transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);

                yield return null;
            }

            isMoving = false;

            // The pause between moves is a random float between waitTimeMin and waitTimeMax, 1 to
            // 3 s by default.
            float waitTime = UnityEngine.Random.Range(waitTimeMin, waitTimeMax);
            yield return new WaitForSeconds(waitTime);
        }
    }

    IEnumerator startdecaying ()
    {
        // Four seconds after spawn, nine colour changes follow, each held for 0.05 s, so the rat
        // dies at about 4.45 s.
        yield return new WaitForSeconds(4);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
         sprite.color = Color.red;
        yield return new WaitForSeconds(0.05f);
         sprite.color = Color.gray;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.red;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.gray;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.red;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.gray;
        yield return new WaitForSeconds(0.05f);
        // The particle object is destroyed 2 s after it spawns, and the exp drop uses the rat's
        // position before the rat is removed.
        Destroy(Instantiate(deathParticlesObj, deathParticleSpawn.position, deathParticleSpawn.rotation),2);
        DropExp();
        Destroy(gameObject);
    }

    #region dropping exp on death
    void DropExp()
    {
        // The loop body runs exactly once, so each rat drops one pickup.
        for (int i = 0; i < 1; i++)
        {
            // Instantiate the diamond at the enemy's position
            Rigidbody2D diamonds = Instantiate(expDrop, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>();

            // The impulse is applied only if the drop prefab has a Rigidbody2D; otherwise the
            // pickup stays where it spawned.
            if (diamonds != null)
            {
                // Random direction in 2D (X and Y only)
                Vector2 randomDirection = UnityEngine.Random.insideUnitCircle.normalized;

                // Random force to apply (adjust the force strength between 5 and 10 for desired effect)
                float forceStrength = UnityEngine.Random.Range(5f, 10f);

                // Apply the random force in the calculated direction
                diamonds.AddForce(randomDirection * forceStrength, ForceMode2D.Impulse);

                // Additionally, add a random torque (rotational force) to make them spin if needed
                float randomTorque = UnityEngine.Random.Range(-100f, 100f);  // Adjust this based on how much rotation you want
                diamonds.AddTorque(randomTorque);
            }
        }
    }
    #endregion
}
