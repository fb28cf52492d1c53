/*
 * Shows a panel of up to three randomly drawn upgrade buttons and fades it in. OpenKeypad opens
 * the panel and, unless a drawn set is still pending, calls ShowRandomUpgrades. That method hides
 * the buttons, shuffles a pool, places up to three buttons at the slot transforms and links their
 * left/right navigation. ShowRandomUpgrades sets doRandomOnce and CloseKeypad clears it, so
 * reopening before a close shows the same buttons.
 */
using Steamworks;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class upgradeUI : MonoBehaviour
{
    public GameObject panel;
    public int randomUpgradeSelect;
    public bool doRandomOnce;
    /// <summary>
    /// allButtonsClose hides only the buttons listed here, so buttons in weaponUpgrades and
    /// otherUpgrades must also be listed here to be hidden between draws.
    /// </summary>
    public List<Button> allUpgrades = new List<Button>();
    public Transform upgrade1Pos;
    public Transform upgrade2Pos;
    public Transform upgrade3Pos;
    // New lists for sorting upgrades
    public List<Button> weaponUpgrades = new List<Button>();
    public List<Button> otherUpgrades = new List<Button>();
    /// <summary>
    /// Limits the first draw to weapon upgrades; it is set on that draw and nothing here resets it.
    /// </summary>
    private bool hasOpenedBefore = false;
    [Space]
    [Header("UI MODIFICATION")]

    public AudioSource audioSource;
    public AudioClip buttonClickSound;
    public CanvasGroup canvas;

    void Start()
    {
        panel.SetActive(false);
        canvas.alpha = 0;
        allButtonsClose();
    }

    void Update()
    {

    }

    public void allButtonsClose()
    {
        foreach (Button button in allUpgrades)
        {
            button.gameObject.SetActive(false);
        }
    }

    public void OpenKeypad()
    {
        panel.SetActive(true);

        if (!doRandomOnce)
        {
            allButtonsClose();
            ShowRandomUpgrades();
        }
        StartCoroutine(FadeCanvas(1f));

        // The first-button selection only runs for controller input when nothing is selected, so
        // an existing selection is kept.
        if (InputDetector.IsControllerUsed &&
            EventSystem.current.currentSelectedGameObject == null)
        {
            StartCoroutine(SelectFirstUpgradeButtonOnce());
        }

    }
    private IEnumerator SelectFirstUpgradeButtonOnce()
    {
        // Wait one frame so EventSystem is fully initialized
        yield return null;

        // Only set if no UI element is already selected
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // Picks the first active button in allUpgrades order, which need not be the button
            // placed in the leftmost slot.
            foreach (Button button in allUpgrades)
            {
                if (button.gameObject.activeSelf)
                {
                    EventSystem.current.SetSelectedGameObject(button.gameObject);
                    break;
                }
            }
        }
    }

    private IEnumerator SelectFirstUpgradeButtonNextFrame()
    {
        yield return null; // wait one frame

        foreach (Button button in allUpgrades)
        {
            if (button.gameObject.activeSelf)
            {
                // Clearing first makes the EventSystem treat the next call as a new selection even
                // if the same button was already selected.
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(button.gameObject);
                break;
            }
        }
    }


    public void ShowRandomUpgrades()
    {
        doRandomOnce = true;
        allButtonsClose();
        List<Button> selectedUpgrades = new List<Button>();
        // With fewer than three weapon upgrades, all of them are shown and some slots stay empty.
        if (hasOpenedBefore == false)
        {
            hasOpenedBefore = true;
            if (weaponUpgrades.Count >= 3)
            {
                // Ordering by a fresh random key per element shuffles the list, and Take(3) then
                // keeps three distinct buttons.
                selectedUpgrades = weaponUpgrades
                    .OrderBy(x => UnityEngine.Random.value)
                    .Take(3)
                    .ToList();
            }
            else
            {
                Debug.LogWarning("Not enough weapon upgrades to fill the slots!");
                selectedUpgrades = weaponUpgrades.ToList();
            }
        }
        else
        {
            // Later draws pool both lists, and if the pool has fewer than three buttons Take
            // returns all of them.
            selectedUpgrades = weaponUpgrades
                    .Concat(otherUpgrades)   // <-- add any heal/revive/other upgrades in the mix
                    .ToList()
                .OrderBy(x => UnityEngine.Random.value)
                .Take(3)
                .ToList();
        }


        // Place each upgrade in a different position
        if (selectedUpgrades.Count > 0)
            selectedUpgrades[0].transform.position = upgrade1Pos.position;

        if (selectedUpgrades.Count > 1)
            selectedUpgrades[1].transform.position = upgrade2Pos.position;

        if (selectedUpgrades.Count > 2)
            selectedUpgrades[2].transform.position = upgrade3Pos.position;

        // Activate the chosen upgrades and set navigation so left/right works
        for (int i = 0; i < selectedUpgrades.Count; i++)
        {
            var upg = selectedUpgrades[i];
            upg.gameObject.SetActive(true);

            // Explicit navigation makes left/right follow slot order with no wrap-around: with
            // three picks, slot 0 has no left neighbour and slot 2 has no right one.
            Navigation nav = new Navigation
            {
                mode = Navigation.Mode.Explicit,
                // Link this upgrade to the upgrade before it (if any)
                selectOnLeft = (i > 0) ? selectedUpgrades[i - 1] : null,
                // Link this upgrade to the upgrade after it (if any)
                selectOnRight = (i < selectedUpgrades.Count - 1) ? selectedUpgrades[i + 1] : null
            };

            upg.navigation = nav;
        }
    }

    /// <summary>
    /// Clearing the flag makes the next OpenKeypad draw a new set.
    /// </summary>
    public void CloseKeypad()
    {
        doRandomOnce = false;
        FadeCanvasOut1();

        // Clear the selection so the player can't do left/right movement anymore
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
    }



    // Coroutine for gradual fade-in
    private IEnumerator FadeCanvas(float targetAlpha)
    {
        // Alpha is interpolated by elapsed time, so 0.15 s into a fade from 0 to 1 it is 0.5. The
        // final assignment snaps it to the target, because time usually overshoots duration.
        float duration = 0.3f;  // Adjust for faster/slower fade
        float startAlpha = canvas.alpha;
        float time = 0f;
        panel.SetActive(true);

        while (time < duration)
        {
            time += Time.deltaTime;
            canvas.alpha = Mathf.Lerp(startAlpha, targetAlpha, time / duration);
            yield return null; // Wait for the next frame
        }

        canvas.alpha = targetAlpha;
    }

    // Instant fade out
    public void FadeCanvasOut1()
    {
        // Unlike the fade-in, this runs without a coroutine, so closing takes effect in the same
        // frame.
        canvas.alpha = 0;
        panel.SetActive(false);
    }
}
