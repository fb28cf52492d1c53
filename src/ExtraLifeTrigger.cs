/*
 * TriggerBreak spawns killzone and a full heart. Update keeps the hearts on this object and turns
 * the full heart to 90° on y while it grows from zero. At 90° it swaps in the broken heart, which
 * turns on to 180° while shrinking and fading. It then destroys that heart and the killzone, so
 * the next TriggerBreak call is accepted.
 */
using UnityEngine;

public class ExtraLifeTrigger : MonoBehaviour
{
    public GameObject killzone;
    public GameObject heartFull;
    public GameObject heartbreak;
    public float rotateSpeed = 180f;

    private GameObject spawnedHeart;
    private GameObject spawnedHeart2;
    private GameObject spawnedKillzone;
    public AudioSource clip;
    public GameObject particvel; 

    private bool shouldRotate = false;
    private bool brokenSpawned = false;

    public void TriggerBreak()
    {
        // Calls are ignored while either heart is still turning.
        if (!shouldRotate)
        {
            clip.Play();
            spawnedKillzone = Instantiate(killzone, transform.position, transform.rotation);
            spawnedHeart = Instantiate(heartFull, new Vector3(transform.position.x, transform.position.y,14), Quaternion.identity);
            shouldRotate = true;
        }
    }
    void Update()
    {
        if (spawnedHeart != null)
        {
            // Pinning both hearts to this position every frame also replaces the z of 14 they were
            // spawned with.
            spawnedHeart.transform.position = transform.position;
        }
        if (spawnedHeart2 != null)
        {
            spawnedHeart2.transform.position = transform.position;
        }

        if (shouldRotate)
        {
            if (spawnedHeart != null)
            {
                float currentY = spawnedHeart.transform.eulerAngles.y;
                // t comes from the angle before this frame's step, so scale lags the rotation by
                // one frame. At 45°, scale is 0.5.
                float t = Mathf.InverseLerp(0f, 90f, currentY);
                // With rotateSpeed 180, the turn from 0° to 90° takes about half a second.
                float newY = Mathf.MoveTowardsAngle(currentY, 90f, rotateSpeed * Time.deltaTime);
                spawnedHeart.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, t);
                spawnedHeart.transform.rotation = Quaternion.Euler(
                    spawnedHeart.transform.eulerAngles.x,
                    newY,
                    spawnedHeart.transform.eulerAngles.z
                );
                // MoveTowardsAngle lands exactly on the target once it is within one step, so this
                // check is reached.
                if (Mathf.Approximately(newY, 90f))
                {
                    Destroy(spawnedHeart);
                    spawnedHeart = null;
                    Quaternion offsettedRotation = Quaternion.Euler(0, 90, 0);
                    // The broken heart starts at 90° on y, where the full heart stopped, so the
                    // turn continues without a jump.
                    spawnedHeart2 = Instantiate(heartbreak, new Vector3(transform.position.x,transform.position.y, 14), offsettedRotation);
                    brokenSpawned = true;
                }
            }
            if (brokenSpawned && spawnedHeart2 != null)
            {
                float newY = Mathf.MoveTowardsAngle(
                    spawnedHeart2.transform.eulerAngles.y,
                    180f,
                    rotateSpeed * Time.deltaTime
                );
                spawnedHeart2.transform.rotation = Quaternion.Euler(
                    spawnedHeart2.transform.eulerAngles.x,
                    newY,
                    spawnedHeart2.transform.eulerAngles.z
                );
                // At 135°, t is 0.5, so the broken heart is at half scale and half alpha.
                float t = Mathf.InverseLerp(90f, 180f, newY);
                spawnedHeart2.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, t);

                SpriteRenderer sr = spawnedHeart2.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    Color c = sr.color;
                    c.a = Mathf.Lerp(1f, 0f, t);
                    sr.color = c;
                }
                if (Mathf.Approximately(newY, 180f))
                {
                    // Clearing shouldRotate here is what lets TriggerBreak run again.
                    shouldRotate = false;
                    Destroy(spawnedHeart2);
                    Destroy(spawnedKillzone);
                }
            }
        }
    }
}
