/*
 * Experience pickup worth a random 10 to 19 points. It expires after 120 s and gives its points to
 * addExp on Player contact unless canLevel is set.
 */
using UnityEngine;

public class Exp : MonoBehaviour
{
    public PlayerClass player;
    public int exp;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        // The int overload of Random.Range excludes the upper bound, so 20 never occurs.
        exp = Random.Range(10, 20);
        Destroy(gameObject, 120f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && !player.canLevel)
        {
            player.addExp(exp);
            Destroy(gameObject);
        }
    }

}
