/*
 * Creates a lingering damage area that spawns a particle effect, then destroys itself after the
 * player's RayGunSplashDeleteTimer. Zombies entering the trigger are tracked in a list and dropped
 * when they leave. A coroutine damages the listed zombies every tickrate seconds while the ray gun
 * is equipped. The player also loses playerdamageSplash health once per entry into the area.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RayGunSplashDamage : MonoBehaviour
{
    public PlayerClass player;

    public GameObject splashParticle;

    public float tickrate;

    private List<zombieProperties> zombiesInSplash = new List<zombieProperties>();

    void Start()
    {
        // The coroutine starts before player is looked up. This is safe because its first step is
        // a wait, and player is set before the coroutine ever reads it.
        StartCoroutine(ApplySplashDamage());
        player = FindAnyObjectByType<PlayerClass>();
        Instantiate(splashParticle, transform.position, Quaternion.identity);
        Destroy(gameObject, player.RayGunSplashDeleteTimer);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            // The Contains check keeps a zombie with several colliders from being listed, and
            // damaged, more than once per tick.
            if (zombie != null && !zombiesInSplash.Contains(zombie))
            {
                zombiesInSplash.Add(zombie);
            }
        }

        if (collision.CompareTag("Player"))
        {
           // Damage is taken once each time the player enters, not per tick.
           player.health -= player.playerdamageSplash;
        }

    }




    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null && zombiesInSplash.Contains(zombie))
            {
                zombiesInSplash.Remove(zombie);
            }
        }
    }


    private IEnumerator ApplySplashDamage()
    {
        while (true)
        {
            yield return new WaitForSeconds(tickrate);

            for (int i = 0; i < zombiesInSplash.Count; i++)
            {
                // The null check skips zombies destroyed while listed, since a destroyed Unity
                // object compares equal to null.
                if (zombiesInSplash[i] != null && player.RayGunEquipped)
                {
                    zombiesInSplash[i].TakeDamage(player.RayGunSplashDmg);
                }
            }
        }
    }
}
