/*
 * Timed pickup that pulls in all experience orbs. Touching the player calls Magnet on every
 * expToPlayer in the scene and removes the pickup; otherwise it is destroyed after lifetime
 * seconds.
 */
using UnityEngine;

public class magnetscript : MonoBehaviour
{
    public expToPlayer[] exp;



    public float lifetime;
    public float flickerStartTime;
    private float timer;
    public SpriteRenderer sprite;

    public float spped = 10;

    void Start()
    {
        timer = lifetime;
        Destroy(this.gameObject, lifetime);
    }

    void Update()
    {
        timer -= Time.deltaTime;

        // With lifetime 10 and flickerStartTime 3, flicker begins after 7 seconds. The sine speed
        // grows each frame, so the blinking quickens.
        if (timer <= flickerStartTime)
        {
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

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            exp = FindObjectsOfType<expToPlayer>();

            foreach (expToPlayer expToPlayer in exp)
            {
                expToPlayer.Magnet();
            }
            Destroy(this.gameObject);
        }
    }
}
