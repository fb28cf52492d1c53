/*
 * Plays a loading animation while a separate timer moves to the next scene. Start runs both
 * coroutines together: one walks the object to pos, turns it and then sends it off forever, and
 * the other loads "warning" through SceneTransition after ten seconds whether or not the animation
 * has finished.
 */
using UnityEngine;

public class LOADINGscreen : MonoBehaviour
{
    public Transform pos;
    public float moveSpeed = 2f;
    public float rotateSpeed = 2f;
    public float pauseTime = 1f;

    private bool sequenceStarted = false;

    void Start()
    {
        StartCoroutine(DoLoadingSequence());
        StartCoroutine(swichscreen());
    }

    private System.Collections.IEnumerator swichscreen(){
      yield return new WaitForSeconds(10);
      FindObjectOfType<SceneTransition>().LoadSceneClean("warning");
    }

    private System.Collections.IEnumerator DoLoadingSequence()
    {
        sequenceStarted = true;

        while (Vector2.Distance(transform.position, pos.position) > 0.05f)
        {
            transform.position = Vector2.MoveTowards(transform.position, pos.position, moveSpeed * Time.deltaTime);
            yield return null;
        }

        yield return RotateToAngle(-90f);
        yield return new WaitForSeconds(pauseTime);
        yield return RotateToAngle(90f);

        // Translate is in local space, so once the object is turned to 90 degrees its local up is
        // world left.
        while (true)
        {
            transform.Translate(Vector2.up * moveSpeed * Time.deltaTime);
            yield return null;
        }
    }

    private System.Collections.IEnumerator RotateToAngle(float targetZ)
    {
        float currentZ = transform.eulerAngles.z;
        float t = 0;
        float duration = 0.5f;

        while (t < 1f)
        {
            // LerpAngle clamps t, so the final frame lands exactly on targetZ after about 0.5
            // seconds.
            t += Time.deltaTime / duration;
            float angle = Mathf.LerpAngle(currentZ, targetZ, t);
            transform.rotation = Quaternion.Euler(0, 0, angle);
            yield return null;
        }
    }
}
