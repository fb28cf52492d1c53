/*
 * Flips a card about its Y axis to switch between a front panel and a description panel. Each flip
 * turns the card to 90 degrees over 0.2 seconds, swaps the active panel while the card is edge-on,
 * then turns on to 180 degrees or back to 0. isFlipping blocks new flips until the current one
 * ends. OnFlipBackClicked acts only when the card is already flipped.
 */
using System.Collections;
using UnityEngine;

public class UpgradeCardFlip : MonoBehaviour
{
    public GameObject descriptionPanel;
    public GameObject frontPanel;
    private bool isFlipped = false;
    private bool isFlipping = false;

    void Start()
    {
        isFlipped = false;
        isFlipping = false;

        if (frontPanel != null)
            frontPanel.SetActive(true);
        if (descriptionPanel != null)
            descriptionPanel.SetActive(false);
    }

    public void OnCardClicked()
    {
        if (!isFlipping)
        {
            StartCoroutine(FlipCard());
        }
    }

    public void OnFlipBackClicked()
    {
        if (!isFlipping && isFlipped)
        {
            StartCoroutine(FlipCard());
        }
    }

    private IEnumerator FlipCard()
    {
        isFlipping = true;
        float flipDuration = 0.2f;
        float timeElapsed = 0f;

        Quaternion startRotation = transform.rotation;
        // The middle and end rotations are absolute, so any X or Z rotation the card started with
        // is replaced.
        Quaternion midRotation = Quaternion.Euler(0f, 90f, 0f);
        Quaternion endRotation;
        if (!isFlipped)
        {
            endRotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            endRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        while (timeElapsed < flipDuration)
        {
            timeElapsed += Time.deltaTime;
            float t = timeElapsed / flipDuration;
            transform.rotation = Quaternion.Slerp(startRotation, midRotation, t);
            yield return null;
        }

        // The panels swap at 90 degrees, while the card is edge-on, so the change is not visible.
        isFlipped = !isFlipped;
        frontPanel.SetActive(!isFlipped);
        descriptionPanel.SetActive(isFlipped);
        timeElapsed = 0f;
        while (timeElapsed < flipDuration)
        {
            timeElapsed += Time.deltaTime;
            float t = timeElapsed / flipDuration;
            transform.rotation = Quaternion.Slerp(midRotation, endRotation, t);
            yield return null;
        }

        transform.rotation = endRotation;
        isFlipping = false;
    }
}
