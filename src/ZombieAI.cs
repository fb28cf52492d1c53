using UnityEngine;

public class ZombieAI : MonoBehaviour
{
    public Transform player;   // Assign the Player Transform in the inspector
    public float speed = 2f;

    // Use PlayerClass for the player reference
    public PlayerClass playerC;

    private Rigidbody2D rb;
    private Vector2 movement;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        // Auto-assign the player if not set
        if (player == null)
            player = GameObject.FindGameObjectWithTag("Player").transform;

        // Try to auto-assign PlayerClass if not assigned
        if (playerC == null)
            playerC = FindAnyObjectByType<PlayerClass>();
    }

    /// <summary>
    /// Direction is only refreshed outside level-up mode, and FixedUpdate also stops moving then,
    /// so zombies freeze during upgrades.
    /// </summary>
    void Update()
    {
        // Only chase if not in level-up mode
        if (!playerC.canLevel)
        {
            // Keeps the last movement direction if the player transform is gone.
            if (player == null) return;
            Vector2 direction = (player.position - transform.position).normalized;
            movement = direction;
        }
    }

    void FixedUpdate()
    {
        if (!playerC.canLevel)
        {
            // movement is a unit vector, so speed is in world units per second.
            rb.MovePosition(rb.position + movement * speed * Time.fixedDeltaTime);
        }
    }
}
