/*
 * Damage area that lists the zombieProperties of ZOMBIE1 colliders inside its trigger. Every
 * tickrate seconds it deals HommingMissileDmgSplash to each one while HommingMissileEquipped is
 * set. It destroys itself after 0.3 s, which also ends the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class explodeareasplash : MonoBehaviour
{
    public PlayerClass player;
    public float tickrate;
    private List<zombieProperties> zombiesInSplash = new List<zombieProperties>();
    void Start()
    {
        StartCoroutine(ApplySplashDamage());
        player = FindAnyObjectByType<PlayerClass>();
        // With only 0.3 s of life, a tickrate above 0.3 deals no damage. A tickrate of 0.1 allows
        // at most about three ticks.
        Destroy(gameObject, 0.3f);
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
                // Skips destroyed zombies, and deals no damage while the homing missile is
                // unequipped.
                if (zombiesInSplash[i] != null && player.HommingMissileEquipped)
                {
                    zombiesInSplash[i].TakeDamage(player.HommingMissileDmgSplash);
                }
            }
        }
    }
}
