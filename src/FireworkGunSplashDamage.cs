/*
 * Splash area that spawns splashParticle and lists the zombieProperties of ZOMBIE1 colliders
 * inside its trigger. Every tickrate seconds it deals FireworkGunSplashDmg to each one while
 * FireworkGunEquipped is set. Enter and exit keep the list free of duplicates, and the area
 * removes itself after the player's FireworkGunDeleteTimer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireworkGunSplashDamage : MonoBehaviour
{
    public PlayerClass player;
    public GameObject splashParticle;
    public float tickrate;
    private List<zombieProperties> zombiesInSplash = new List<zombieProperties>();
    void Start()
    {
        // The coroutine starts before player is assigned. It first reads player only after the
        // WaitForSeconds yield, by which point Start has finished.
        StartCoroutine(ApplySplashDamage());
        player = FindAnyObjectByType<PlayerClass>();
        Instantiate(splashParticle, transform.position, Quaternion.identity);
        // Destroying the area also ends the damage coroutine, so the number of ticks is about
        // FireworkGunDeleteTimer / tickrate.
        Destroy(gameObject, player.FireworkGunDeleteTimer);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            if (zp != null && !zombiesInSplash.Contains(zp))
            {
                zombiesInSplash.Add(zp);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            if (zp != null && zombiesInSplash.Contains(zp))
            {
                zombiesInSplash.Remove(zp);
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
                // Skips destroyed zombies, and deals no damage while the firework gun is
                // unequipped.
                if (zombiesInSplash[i] != null && player.FireworkGunEquipped)
                {
                    zombiesInSplash[i].TakeDamage(player.FireworkGunSplashDmg);
                }
            }
        }
    }
}
