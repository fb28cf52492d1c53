/*
 * Damage cloud that tracks the zombieProperties of ZOMBIE1-tagged colliders inside its trigger.
 * Every ElectricLuncherDmgOverTime seconds it deals ElectricLuncherDmg to each one while the
 * player's ElectricLuncherEquipped flag is set. Enter and exit keep the list free of duplicates.
 * Each tick the coroutine reads timing and damage fresh from the PlayerClass found in Start, so
 * changes on the player apply from the next tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElectricLuncherCloudDmg : MonoBehaviour
{
    public PlayerClass player;
    private List<zombieProperties> zombiesInCloud = new List<zombieProperties>();

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        StartCoroutine(ApplyElectricDamage());
        // The cloud is removed 0.5 s earlier than ElectricLuncherbulletLifeTime, and destroying it
        // also stops the damage coroutine.
        Destroy(gameObject, player.ElectricLuncherbulletLifeTime - 0.5f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            if (zp != null && !zombiesInCloud.Contains(zp))
            {
                zombiesInCloud.Add(zp);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zp = collision.GetComponent<zombieProperties>();
            if (zp != null && zombiesInCloud.Contains(zp))
            {
                zombiesInCloud.Remove(zp);
            }
        }
    }

    private IEnumerator ApplyElectricDamage()
    {
        while (true)
        {
            yield return new WaitForSeconds(player.ElectricLuncherDmgOverTime);

            for (int i = 0; i < zombiesInCloud.Count; i++)
            {
                // The null check skips entries whose object has already been destroyed while still
                // listed.
                if (zombiesInCloud[i] != null && player.ElectricLuncherEquipped)
                {
                    zombiesInCloud[i].TakeDamage(player.ElectricLuncherDmg);
                }
            }
        }
    }
}
