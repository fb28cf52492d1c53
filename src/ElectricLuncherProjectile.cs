/*
 * Spawns splashPartilce at its own position shortly before its bullet lifetime ends. Meanwhile it
 * flickers its sprite as a warning. Explode waits ElectricLuncherbulletLifeTime - 0.05 s.
 * warningFlicker starts after 1.5 s and cycles through white, black and a light blue in 0.05 s
 * steps, 0.35 s in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElectricLuncherProjectile : MonoBehaviour
{
    public PlayerClass player;
    public GameObject splashPartilce;
    public SpriteRenderer sprite;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        StartCoroutine(Explode());
    }

    private IEnumerator Explode()
    {
        // warningFlicker is started, not awaited, so the flicker and the explosion countdown run
        // side by side.
        StartCoroutine(warningFlicker());
        yield return new WaitForSeconds(player.ElectricLuncherbulletLifeTime - 0.05f);
        Instantiate(splashPartilce, transform.position, Quaternion.identity);
    }
    private IEnumerator warningFlicker()
    {
        yield return new WaitForSeconds(1.5f);
        sprite.color = Color.white;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = new Color32(137, 221, 253, 255);
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.white;
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.black;
        yield return new WaitForSeconds(0.05f);
        sprite.color = new Color32(137, 221, 253, 255);
        yield return new WaitForSeconds(0.05f);
        sprite.color = Color.white;
        yield return new WaitForSeconds(0.05f);
        // The sequence ends on the light blue, leaving the sprite in that colour.
        sprite.color = new Color32(137, 221, 253, 255);
    }
}
