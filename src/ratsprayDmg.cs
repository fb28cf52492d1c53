/*
 * Tracks zombies inside this spray's trigger and, on a repeating timer, calls changeToRat on each
 * one while the player's rat gun is equipped. The player field must be assigned before the first
 * tick, because it is not looked up here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ratsprayDmg : MonoBehaviour
{
    public PlayerClass player;
    private List<zombieProperties> zombiesInCloud = new List<zombieProperties>();

    void Start()
    {
        StartCoroutine(ApplyRatSpray());
    }

    void Update()
    {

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
    /// The wait uses player.ratgunDmgOverTime, read again on every pass. Each zombie still in the
    /// cloud is converted again on every tick.
    /// </summary>
    private IEnumerator ApplyRatSpray()
    {
        while (true)
        {
            yield return new WaitForSeconds(player.ratgunDmgOverTime);

            for (int i = 0; i < zombiesInCloud.Count; i++)
            {
                // Null entries left by destroyed zombies are skipped.
                if (zombiesInCloud[i] != null && player.RatGunEquipped)
                {
                    zombiesInCloud[i].changeToRat();
                }
            }
        }
    }
}
