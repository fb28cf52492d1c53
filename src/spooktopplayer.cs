/*
 * Moves this rigidbody straight toward the object tagged Player at speed units per second on each
 * physics step, using MovePosition. It stays still if no such object was found at Start.
 */
using UnityEngine;

public class spooktopplayer : MonoBehaviour
{
    private Rigidbody2D rb;
    public float speed = 5f;
    public GameObject player;



    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); 
        player = GameObject.FindGameObjectWithTag("Player");
       
    }

    void FixedUpdate()
    {

        if (player != null)
        {
            Vector3 direction = (player.transform.position - transform.position).normalized;
            rb.MovePosition(transform.position + direction * speed * Time.fixedDeltaTime);
        }
    }
}
