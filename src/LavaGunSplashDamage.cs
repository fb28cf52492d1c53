/*
 * Lava pool left by a burst projectile. Zombies entering its trigger are listed once and dropped
 * on exit. A coroutine started in Start damages every listed zombie each interval while the lava
 * gun is equipped. Size, lifetime, tick rate and damage all come from the PlayerClass found at
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LavaGunSplashDamage : MonoBehaviour
{
    public PlayerClass player;
    private List<zombieProperties> zombiesInCloud = new List<zombieProperties>();

    private void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        StartCoroutine(ApplyLavaDamage());

        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
        Destroy(this.gameObject, player.LavaSplashLifeTime);
    }

    // Update is called once per frame
    void Update()
    {

        // Scale is reapplied every frame, so a change to LavaSplashRadius also resizes pools
        // already on the ground.
        transform.localScale = player.LavaSplashRadius;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null)
            {
                if (!zombiesInCloud.Contains(zombie))
                {
                    zombiesInCloud.Add(zombie);
                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
        {
            // Runs each physics step while the player overlaps the pool. Levels 3 and 7 deal 2 and
            // 1, levels above 9 pass 0, and any other level makes no call.
            if (player.LavaGunCurrentLevel > 9)
            {
                player.takedamage(0);
            }
            else if (player.LavaGunCurrentLevel == 7)
            {
                player.takedamage(1);
            }
            else if (player.LavaGunCurrentLevel == 3)
            {
                player.takedamage(2);
            }

        }
        
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null)
            {
                if (zombiesInCloud.Contains(zombie))
                {
                    zombiesInCloud.Remove(zombie);
                }
            }
        }
    }

    private IEnumerator ApplyLavaDamage()
    {
        while (true)
        {
            // The interval is read again on each pass, so a changed LavaGunDmgOverTime applies
            // from the next tick.
            yield return new WaitForSeconds(player.LavaGunDmgOverTime);
            for (int i = 0; i < zombiesInCloud.Count; i++)
            {
                // The null check skips zombies destroyed while still in the list.
                if (zombiesInCloud[i] != null && player.LavaGunEquipped)
                {
                    zombiesInCloud[i].TakeDamage(player.LavaGuntDmg);
                }
            }
        }
    }
}
