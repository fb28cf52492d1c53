/*
 * Every ZOMBIE1 collider with zombieProperties that enters this trigger is added to a list and hit
 * for 100 every 0.2 s for as long as this object exists. There is no exit handler, so a zombie
 * stays listed after leaving the area.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class extralifedmg : MonoBehaviour
{
    private List<zombieProperties> zombiesInSplash = new List<zombieProperties>();
    
    void Start()
    {
        StartCoroutine(ApplySplashDamage());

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
    private IEnumerator ApplySplashDamage()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);

            for (int i = 0; i < zombiesInSplash.Count; i++)
            {
                // The null check skips listed zombies whose object has been destroyed.
                if (zombiesInSplash[i] != null)
                {
                    zombiesInSplash[i].TakeDamage(100f);
                }
            }
        }
    }
}
