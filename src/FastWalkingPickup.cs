/*
 * Pickup that calls FastWalkingStart on the player when a Player-tagged collider touches it.
 * Otherwise it expires after lifetime seconds and blinks its sprite alpha once the remaining time
 * falls to flickerStartTime.
 */
using UnityEngine;

public class FastWalkingPickup : MonoBehaviour
{
    public PlayerClass playerC;
    public float lifetime;
    public float flickerStartTime;
    private float timer;
    public SpriteRenderer sprite;
    public float spped = 10f;
    void Start()
    {
        // The timer, the player lookup and the timed destroy happen only when playerC was not
        // already assigned.
        if (playerC == null)
        {
            timer = lifetime;
            playerC = FindAnyObjectByType<PlayerClass>();
            Destroy(gameObject, lifetime);
        }
    }
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= flickerStartTime)
        {
            // abs(sin) swings alpha between 0 and 1. spped grows by 0.001 each frame, so the
            // blinking slowly speeds up.
            float alpha = Mathf.Abs(Mathf.Sin(Time.time * spped));
            if (sprite != null)
            {
                Color c = sprite.color;
                c.a = alpha;
                sprite.color = c;
                spped += 0.001f;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            playerC.FastWalkingStart();
            Destroy(gameObject);
        }
    }
}
