/*
 * Rotates this object every frame so its local right axis points at the object tagged CHEST1,
 * found once at start; no -90 offset is applied here.
 */
using UnityEngine;

public class rotateToChest : MonoBehaviour
{
    public GameObject chest1;



    void Start()
    {
        chest1 = GameObject.FindGameObjectWithTag("CHEST1");
        
    }

    void Update()
    {
        Vector2 direction = chest1.transform.position - transform.position;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
