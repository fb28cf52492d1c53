/*
 * Bobs the object up and down around its start position on a sine wave of height hoveringHeight,
 * keeping x and z fixed at their start values.
 */
using UnityEngine;

public class hovering : MonoBehaviour
{
    public float hoveringSpeed = 1f;
    public float hoveringHeight = 0.5f;
    private Vector3 startPos;

    void Start()
    {
        startPos = transform.position;
    }

    void Update()
    {
        // One full bob takes 2π / hoveringSpeed seconds, about 6.3 s at speed 1.
        float newY = startPos.y + Mathf.Sin(Time.time * hoveringSpeed) * hoveringHeight;
        transform.position = new Vector3(startPos.x, newY, startPos.z);
    }
}
