/*
 * Runs a settings menu made of a fullscreen toggle, a resolution dropdown and a volume slider,
 * applying each change at once and saving all three control values after every change. Start wires
 * the listeners and fills the dropdown with five fixed resolutions. It picks the one nearest the
 * current screen resolution as the default, then restores the saved settings or falls back to the
 * defaults. Pressing R or calling resetSettings returns to that nearest resolution, fullscreen and
 * full volume. Values are read and written through SaveSystemSettings.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    public Toggle fullscreenToggle;
    public TMP_Dropdown resolutionDropdown;
    public Slider volumeSlider;
    private Resolution[] allowedResolutions = new Resolution[]
    {
        new Resolution { width = 1920, height = 1080 },
        new Resolution { width = 1600, height = 900 },
        new Resolution { width = 1366, height = 768 },
        new Resolution { width = 1280, height = 800 },
        new Resolution { width = 1280, height = 720 }
    };
    private int defaultResolutionIndex = 0;
    void Start()
    {
        // The listeners are attached before the values are set below, so assigning a new value in
        // code also fires the matching handler, and each handler saves.
        fullscreenToggle.onValueChanged.AddListener(SetFullscreen);
        volumeSlider.onValueChanged.AddListener(SetVolume);
        resolutionDropdown.onValueChanged.AddListener(SetResolution);

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();
        int defaultIndex = 0;
        int currentDifference = int.MaxValue;

        int currentWidth = Screen.currentResolution.width;
        int currentHeight = Screen.currentResolution.height;

        for (int i = 0; i < allowedResolutions.Length; i++)
        {
            string optionText = allowedResolutions[i].width + " x " + allowedResolutions[i].height;
            options.Add(optionText);

            int widthDiff = Mathf.Abs(currentWidth - allowedResolutions[i].width);
            int heightDiff = Mathf.Abs(currentHeight - allowedResolutions[i].height);
            // The nearest option is found by summing the width and height gaps. At 1680x1050 the
            // sums are 270, 230, 596, 650 and 730, so index 1 (1600 x 900) wins; the strict <
            // keeps the first option in a tie.
            int difference = widthDiff + heightDiff;

            if (difference < currentDifference)
            {
                currentDifference = difference;
                defaultIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);

        SaveDataSettings loadedSettings = SaveSystemSettings.LoadSettings();
        if (loadedSettings != null)
        {
            resolutionDropdown.value = loadedSettings.resolutionIndex;
            fullscreenToggle.isOn = loadedSettings.isFullscreen;
            volumeSlider.value = loadedSettings.volume;
            // The handlers are also called directly, because setting a control to the value it
            // already holds raises no change event.
            SetResolution(loadedSettings.resolutionIndex);
            SetFullscreen(loadedSettings.isFullscreen);
            SetVolume(loadedSettings.volume);
        }
        else
        {
            resolutionDropdown.value = defaultIndex;
            fullscreenToggle.isOn = true;
            volumeSlider.value = 1f;
            SetResolution(defaultIndex);
            SetFullscreen(true);
            SetVolume(1f);
        }
        resolutionDropdown.RefreshShownValue();
        // resetSettings reads this field, so before Start finishes it is still 0.
        defaultResolutionIndex = defaultIndex;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            resetSettings();
        }
    }

    public void resetSettings()
    {
        // Setting the controls may fire their listeners, which apply and save too. The direct
        // assignments cover values that did not change.
        resolutionDropdown.value = defaultResolutionIndex;
        SetResolution(defaultResolutionIndex);
        fullscreenToggle.isOn = true;
        Screen.fullScreen = true;
        volumeSlider.value = 1f;
        AudioListener.volume = 1f;

        SaveCurrentSettings();
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
        SaveCurrentSettings();
    }

    public void SetResolution(int index)
    {
        // The index must be from 0 to 4; it comes from the dropdown or from saved data.
        Resolution res = allowedResolutions[index];

        // The fullscreen flag is true only when the toggle is on and the size is at least the
        // display's native size; smaller sizes are set with false.
        bool useRealFs = (res.width >= Display.main.systemWidth &&
                          res.height >= Display.main.systemHeight &&
                          fullscreenToggle.isOn);

        // Set resolution
        Screen.SetResolution(res.width, res.height, useRealFs);

        // Save settings right after changing resolution
        SaveCurrentSettings();
    }

    public void SetVolume(float volume)
    {
        AudioListener.volume = volume;
        // Volume is also written under the PlayerPrefs key "Volume", separately from
        // SaveSystemSettings.
        PlayerPrefs.SetFloat("Volume", volume);

        // Save settings right after changing volume
        SaveCurrentSettings();
    }

    /// <summary>
    /// Helper to gather current UI values and save them.
    /// </summary>
    private void SaveCurrentSettings()
    {
        // Saves the state of the controls, not the state of the screen; the dropdown value is the
        // position in allowedResolutions.
        int resIndex = resolutionDropdown.value;
        bool fullscreen = fullscreenToggle.isOn;
        float vol = volumeSlider.value;

        SaveSystemSettings.SaveSettings(resIndex, fullscreen, vol);
    }
}
