/*
 * Animates a UI button while it is selected and a controller is in use, pulsing its scale and
 * bobbing it vertically on one shared sine wave. It also tints its Image while selected. Start
 * caches the resting scale and y position. OnSelect and OnDeselect flip the selection flag and the
 * color. Update either animates the button or eases it back toward the cached values.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Buttonanimation : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    private bool isSelected;
    public float scaleAmount = 1.25f;
    public float bobSpeed = 6f;
    public float bobAmount = 10f; // how many units up/down to go
    public Color normalColor = Color.white;
    public Color selectedColor = new Color(1f, 0.9f, 0.6f);


    private Vector3 originalScale;
    private float originalY;
    private RectTransform rectTransform;
    private float bobTimer;

    private Image image;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        originalScale = rectTransform.localScale;
        originalY = rectTransform.anchoredPosition.y;
        image = GetComponent<Image>();
        if(image != null)
        {
            image.color = normalColor;
        }
    }

    void Update()
    {
        if (isSelected && InputDetector.IsControllerUsed)
        {
            // Scale pulse
            float scale = Mathf.Lerp(1f, scaleAmount, (Mathf.Sin(Time.time * bobSpeed) + 1f) / 2f);
            // (sin + 1) / 2 maps the wave to 0..1, so with scaleAmount 1.25 the scale swings
            // between 1 and 1.25 times the resting scale. The scale peaks at the same moment the
            // bob reaches its top.
            rectTransform.localScale = originalScale * scale;

            // Vertical bobbing
            float newY = originalY + Mathf.Sin(Time.time * bobSpeed) * bobAmount;
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, newY);
        }
        else
        {
            rectTransform.localScale = Vector3.Lerp(rectTransform.localScale, originalScale, Time.deltaTime * 10f);
            rectTransform.anchoredPosition = Vector2.Lerp(rectTransform.anchoredPosition, new Vector2(rectTransform.anchoredPosition.x, originalY), Time.deltaTime * 10f);
        }
    }
    public void OnSelect(BaseEventData eventData)
    {
        isSelected = true;
        if (image != null)
        {
            image.color = selectedColor;
        }
    }

    public void OnDeselect(BaseEventData eventData)
    {
        isSelected = false;
        if (image != null)
        {
            image.color = normalColor;
        }
    }
}
