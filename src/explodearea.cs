/*
 * Marker that, half a second after it appears, spawns explosion at its own position and rotation
 * and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class explodearea : MonoBehaviour
{
    public GameObject explosion;
    void Start()
    {
        StartCoroutine(Kabooom());
    }

    IEnumerator Kabooom()
    {
        yield return new WaitForSeconds(0.5f);
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
