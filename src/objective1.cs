/*
 * Runs a timed pickup. While a Player-tagged collider stays in the trigger, circle2 grows every
 * callback until it passes a size threshold. Then it bursts once: chest1 is swapped for chest2, a
 * pU object is spawned in its place, and exp and gold objects are thrown outward. The loaded flag
 * stops further growth and any second burst.
 */
using UnityEngine;

public class objective1 : MonoBehaviour
{
    public GameObject circle2;
    public bool loaded;
    public GameObject chest1;
    public GameObject chest2;
    public GameObject exp;
    public GameObject gold;
    public GameObject pU;
    void Start()
    {
        loaded = false;
    }
    public void Update()
    {
        
    }

    void GrowCircle()
    {
        circle2.transform.localScale += new Vector3(0.1f, 0.1f, 0);
        Vector3 circleSize = circle2.transform.localScale;
        // Starting from scale 1, x passes 17 after about 161 steps of 0.1. Growth never changes z,
        // so the z check depends on circle2's own scale.
        if (circleSize.x > 17 && circleSize.y > 17 && circleSize.z >= 1)
        {
            loaded = true;
            explode();
        }
    }
    void explode()
    {
        Instantiate(chest2, chest1.transform.position, chest1.transform.rotation);   
        for (int i = 0; i < 20; i++)
        {
            // GetComponent returns null when the prefab lacks a Rigidbody2D; that object still
            // spawns but gets no push.
            Rigidbody2D expSpawn = Instantiate(exp, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>();

            if (expSpawn != null)
            {
                // Normalizing the point inside the unit circle gives a unit direction, so the
                // impulse strength is set only by the 5 to 10 range.
                Vector2 randomDirection = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f);
                expSpawn.AddForce(randomDirection * randomForce, ForceMode2D.Impulse);
                float spin = Random.Range(-100f, 100f);
                expSpawn.AddTorque(spin);
            }
        }
        for (int i = 0; i < 4; i++)
        {
            Rigidbody2D goldSpawn = Instantiate(gold, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>();

            if (goldSpawn != null)
            {
                Vector2 randomDirection = Random.insideUnitCircle.normalized;
                float randomForce = Random.Range(5f, 10f);
                goldSpawn.AddForce(randomDirection * randomForce, ForceMode2D.Impulse);
                float spin = Random.Range(-100f, 100f);
                goldSpawn.AddTorque(spin);
            }
        }
        // The replacement objects are placed at chest1's pose, which is read before chest1 is
        // destroyed.
        Instantiate(pU, chest1.transform.position, chest1.transform.rotation);
        Destroy(chest1);
    }



    /// <summary>
    /// This is called on each physics step while the player overlaps, which is what paces
    /// GrowCircle.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {

            if (!loaded)
            {
                GrowCircle();
            }
            
        }
    }
}
