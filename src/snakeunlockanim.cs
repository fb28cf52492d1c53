/*
 * Plays a one-off reveal on a sprite when startSnake is called. It fades the sprite in while
 * scaling it from zero to targetScale, plays an optional sound, holds for stayTime, then fades it
 * out and deactivates the object. The colour is captured in startSnake, so the sprite's colour at
 * that moment supplies the RGB used throughout.
 */
using UnityEngine;
using System.Collections;

public class snakeunlockanim : MonoBehaviour
{
    private SpriteRenderer sr;
    private Color originalColor;
    private Vector3 originalScale;

    public float fadeInTime = 0.5f;
    public float stayTime = 1f;
    public float fadeOutTime = 0.5f;
    public Vector3 targetScale = Vector3.one * 2f;
    public float scaleUpTime = 0.5f;
    public AudioSource source;
    public AudioClip clip;
    void Start()
    { 
        
    }

    public void startSnake()
    {
        sr = GetComponent<SpriteRenderer>();
        originalColor = sr.color;
        originalScale = transform.localScale;

        sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);
        transform.localScale = Vector3.zero;

        StartCoroutine(Animate());
    }

    IEnumerator Animate()
    {
        float fadeTimer = 0f;
        float scaleTimer = 0f;

        // Fade In + Scale Up
        while (fadeTimer < fadeInTime || scaleTimer < scaleUpTime)
        {
            // Fade In
            if (fadeTimer < fadeInTime)
            {
                // Each fraction is taken before its timer advances, so the first frame shows 0.
                // Once one timer passes its time, that property keeps its last value while the
                // other continues.
                float alpha = fadeTimer / fadeInTime;
                sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
                fadeTimer += Time.deltaTime;
            }

            // Scale Up
            if (scaleTimer < scaleUpTime)
            {
                float scale = scaleTimer / scaleUpTime;
                transform.localScale = Vector3.Lerp(Vector3.zero, targetScale, scale);
                scaleTimer += Time.deltaTime;
            }

            yield return null;
        }

        // Snaps to the end values, because the last frame's fraction stays below 1. Alpha is set to
        // 1 rather than taken from originalColor, which a second run reads after the fade-out.
        sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, 1f);
        transform.localScale = targetScale;


        if (source != null && clip != null)
        {
            source.PlayOneShot(clip);
        }

        yield return new WaitForSeconds(stayTime);

        float timer = 0f;
        while (timer < fadeOutTime)
        {
            float alpha = timer / fadeOutTime;
            // Alpha falls linearly from 1; halfway through a 0.5-second fade it is 0.5.
            sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, 1f - alpha);
            timer += Time.deltaTime;
            yield return null;
        }

        sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);
        // Deactivating the object ends the coroutine. StartCoroutine needs an active object, so
        // the object must be reactivated before startSnake is called again.
        gameObject.SetActive(false);
    }
}
