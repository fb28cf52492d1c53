/*
 * Tracks zombies inside this cloud's trigger and, on a repeating timer, damages each one by the
 * player's poisionCloudDmg while the poison cloud is equipped. The player field is not looked up
 * here, so it must be assigned before the coroutine's first tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class poisionCloudDamage : MonoBehaviour
{
    public PlayerClass player;
    public float poisonDamage;
    public float tickRate;

    private List<zombieProperties> zombiesInCloud = new List<zombieProperties>();

    void Start()
    {
        StartCoroutine(ApplyPoisonDamage());
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null && !zombiesInCloud.Contains(zombie))
            {
                zombiesInCloud.Add(zombie);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null && zombiesInCloud.Contains(zombie))
            {
                zombiesInCloud.Remove(zombie);
            }
        }
    }

    /// <summary>
    /// The interval is read from player.poisionCloudDmgOverTime on every pass, so a changed value
    /// applies from the next wait. The zombie list is filled and emptied by the trigger enter and
    /// exit handlers.
    /// </summary>
    private IEnumerator ApplyPoisonDamage()
    {
        while (true)
        {
            yield return new WaitForSeconds(player.poisionCloudDmgOverTime);

            for (int i = 0; i < zombiesInCloud.Count; i++)
            {
                // Zombies destroyed while inside the cloud remain listed but compare equal to
                // null, so they are skipped.
                if (zombiesInCloud[i] != null && player.poisionCloudEquipped)
                {
                    zombiesInCloud[i].TakeDamage(player.poisionCloudDmg);
                }
            }
        }
    }
}
