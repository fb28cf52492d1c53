using UnityEngine;

/// <summary>
/// Sits on the map's camera and makes itself the instance ZombieSpawner shakes when a boss spawns:
/// while shakeDuration is above zero the camera jitters around its local rest position, then it is
/// put back.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake instance;
    public float shakeDuration = 0f;
    public float shakeAmount = 0.3f;

    private Vector3 originalPos;

    void Awake()
    {
        instance = this;
        originalPos = transform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0f)
        {
            transform.localPosition = originalPos + (Vector3)(Random.insideUnitCircle * shakeAmount);
            shakeDuration -= Time.deltaTime;
        }
        else
        {
            shakeDuration = 0f;
            transform.localPosition = originalPos;
        }
    }
}
