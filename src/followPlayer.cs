/*
 * Moves this object so that target ends up at its position plus offset. Each frame the step is the
 * gap times speed times frame time, and the Lerp applies only a quarter of it, which smooths the
 * follow.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class followPlayer : MonoBehaviour
{
    public GameObject target;
    public Vector3 offset;
    private Vector3 targetPos;
    public float speed = 15f;

    private void Update()
    {
        if (target)
        {
            Vector3 targetCenter = transform.position + offset;
            Vector3 distanceMoved = target.transform.position - targetCenter;
            float power = distanceMoved.magnitude * speed;
            targetPos = transform.position + distanceMoved.normalized * power * Time.deltaTime;
            // Applying only 25% of the step each frame means the object closes a fixed share of
            // the gap, easing in as it nears.
            transform.position = Vector3.Lerp(transform.position, targetPos, 0.25f);
        }
    }
}
