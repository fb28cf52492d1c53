/*
 * Shows a speech bubble with a random line from thoughts at random intervals of minDelay to
 * maxDelay seconds. Each showing fades in over half a second, holds for two seconds, then fades
 * out. An endless coroutine schedules the showings, and isShowing makes a showing that starts
 * while another runs end at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SpeachBubbleTeehee : MonoBehaviour
{

    public List<string> thoughts = new List<string> { "Stop moving me!" };
    public float minDelay = 5f;
    public float maxDelay = 10f;
    public GameObject bubbleObject;
    public TextMeshProUGUI bubbleText;
    public CanvasGroup canvasGroup;

    private bool isShowing = false;

    void Start()
    {
        bubbleObject.SetActive(false);
        StartCoroutine(BubbleRoutine());
    }

    IEnumerator BubbleRoutine()
    {
        while (true)
        {
            // The float overload of Random.Range can return any value from minDelay to maxDelay
            // inclusive.
            float delay = Random.Range(minDelay, maxDelay);
            yield return new WaitForSeconds(delay);
            StartCoroutine(ShowBubble());
        }
    }

    IEnumerator ShowBubble()
    {
        if (isShowing) yield break;
        isShowing = true;

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1;
        // thoughts must hold at least one line.
        bubbleText.text = thoughts[Random.Range(0, thoughts.Count)];
        bubbleObject.SetActive(true);

        float fadeInTime = 0.5f;
        float timer = 0f;
        while (timer < fadeInTime)
        {
            timer += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(0f, 1f, timer / fadeInTime);
            yield return null;
        }
        canvasGroup.alpha = 1f;

        yield return new WaitForSeconds(2f);

        // Fade out
        float fadeOutTime = 0.5f;
        timer = 0f;
        while (timer < fadeOutTime)
        {
            timer += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(1f, 0f, timer / fadeOutTime);
            yield return null;
        }
        canvasGroup.alpha = 0f;
        bubbleObject.SetActive(false);
        isShowing = false;
    }
}
