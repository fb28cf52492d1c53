/*
 * Pulls an experience orb toward the Player-tagged object while moveToPlayer is set. Entering an
 * EXPCOLLIDER trigger or calling Magnet sets the flag, and leaving that trigger clears it. Both
 * the movement and the enter check pause while playerC.canLevel is set.
 */
using UnityEngine;

public class expToPlayer : MonoBehaviour
{
    [Header("EXPProperties")]
    public float speed = 5f;
    public GameObject player;
    public PlayerClass playerC;
    private Rigidbody2D rb;
    public bool moveToPlayer;


    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerC = FindAnyObjectByType<PlayerClass>();
        player = GameObject.FindGameObjectWithTag("Player");
        moveToPlayer = false;
        
    }

    void FixedUpdate()
    {
        if(!playerC.canLevel)
        {
            if (moveToPlayer && player != null)
            {
                Vector3 direction = (player.transform.position - transform.position).normalized;
                // MovePosition moves the orb through the Rigidbody2D. At speed 5 with
                // fixedDeltaTime 0.02, it covers 0.1 units per step.
                rb.MovePosition(transform.position + direction * speed * Time.fixedDeltaTime);
            }
        }
    }
    public void Magnet()
    {
        moveToPlayer = true;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!playerC.canLevel)
        {
            if (collision.gameObject.CompareTag("EXPCOLLIDER"))
            {
                moveToPlayer = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Exit clears the flag even while canLevel is set, and it also cancels a pull started by
        // Magnet.
        if (collision.gameObject.CompareTag("EXPCOLLIDER"))
        {
            moveToPlayer = false;
        }
    }
}
