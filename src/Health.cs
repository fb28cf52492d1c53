/*
 * Health pickup holding a random 1 to 3 that goes to addHealth on Player contact. It does not
 * check canLevel and expires after 90 s.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public PlayerClass player;
    public int health;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        health = Random.Range(1, 4);
        Destroy(gameObject, 90f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            player.addHealth(health);
            Destroy(gameObject);
        }
    }

}
