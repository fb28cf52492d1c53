/*
 * Coin pickup that adds coin through addCoin and destroys itself on Player contact, unless
 * player.canLevel is set.
 */
using UnityEngine;

public class coinage : MonoBehaviour
{
    public PlayerClass player;
    public int coin = 1;

    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && !player.canLevel)
        {
            player.addCoin(coin);
            Destroy(gameObject);
        }
    }
}
