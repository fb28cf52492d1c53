/*
 * Fills a UI slider while a collider tagged Player stays in this trigger, and once loadTime
 * seconds have built up it passes actionType to MenuManager.Instance.DoAction. The trigger
 * callbacks only set playerNearby. Update reads that flag each frame to grow or drain loadProgress
 * and to show, fill or hide the slider, which may be left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTrigger : MonoBehaviour
{
    public string actionType = "Play"; 
    public float loadTime = 1f; 
    private float loadProgress;
    private bool playerNearby;
    public Slider loadingBar; 

    void Start()
    {
        if (loadingBar != null)
        {
            loadingBar.gameObject.SetActive(false); 
        }
    }

    void Update()
    {
        if (playerNearby)
        {
            loadProgress += Time.deltaTime;

            if (loadingBar != null)
            {
                loadingBar.gameObject.SetActive(true);
                // The bar shows progress as a fraction of loadTime. With loadTime 1 and 0.5 s
                // inside, the value is set to 0.5.
                loadingBar.value = loadProgress / loadTime;
            }

            if (loadProgress >= loadTime)
            {
                MenuManager.Instance.DoAction(actionType);
                // Resetting progress and clearing playerNearby stops the action from firing again
                // on the next frame. The player has to leave and re-enter the trigger before it
                // can fire again.
                loadProgress = 0f;
                playerNearby = false;

                if (loadingBar != null)
                {
                    loadingBar.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (loadProgress > 0f)
            {
                // Progress drains twice as fast as it fills, so 0.6 s of progress empties in 0.3
                // s. It may end slightly below zero, which stops further draining.
                loadProgress -= Time.deltaTime * 2f; 

                if (loadingBar != null)
                {
                    loadingBar.value = loadProgress / loadTime;

                    // The bar is hidden only once progress has fully drained.
                    if (loadProgress <= 0f)
                    {
                        loadingBar.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerNearby = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerNearby = false;
        }
    }
}
