/*
 * Rotates this object every frame so its local up axis points at the object tagged Player, which
 * is looked up once in Start.
 */
using UnityEngine;

public class RotateToPlayer : MonoBehaviour
{

    public GameObject player;




    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        Vector2 direction = player.transform.position - transform.position;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.AngleAxis(angle - 90f, Vector3.forward);
    }
}
