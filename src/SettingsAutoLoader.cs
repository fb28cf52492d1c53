/*
 * Reads the saved settings once at Start and applies the volume, fullscreen mode and one of five
 * fixed resolutions to the running game. Each value is also copied onto whichever of the optional
 * UI controls are assigned. The data comes from SaveSystemSettings.LoadSettings; when that returns
 * null, nothing changes and only a log message is written.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SettingsAutoLoader : MonoBehaviour
{
    [Header("Assign these if they exist in this scene (optional)")]
    public Toggle fullscreenToggle;
    public Slider volumeSlider;
    public TMP_Dropdown resolutionDropdown;

    /// <summary>
    /// The saved resolution index is a position in this list, which matches the list in
    /// SettingsMenu; for example, index 2 means 1366 x 768.
    /// </summary>
    private Resolution[] allowedResolutions = new Resolution[]
    {
        new Resolution { width = 1920, height = 1080 },
        new Resolution { width = 1600, height = 900 },
        new Resolution { width = 1366, height = 768 },
        new Resolution { width = 1280, height = 800 },
        new Resolution { width = 1280, height = 720 }
    };

    void Start()
    {
        LoadAndApplySettings();
    }

    void LoadAndApplySettings()
    {
        SaveDataSettings data = SaveSystemSettings.LoadSettings();
        if (data != null)
        {
            // Volume
            AudioListener.volume = data.volume;
            if (volumeSlider != null)
            {
                volumeSlider.value = data.volume;
            }

            // Fullscreen
            Screen.fullScreen = data.isFullscreen;
            if (fullscreenToggle != null)
            {
                fullscreenToggle.isOn = data.isFullscreen;
            }

            // Resolution
            if (data.resolutionIndex >= 0 && data.resolutionIndex < allowedResolutions.Length)
            {
                // Reached only for a saved index from 0 to 4; any other value leaves the
                // resolution and the dropdown as they were.
                Resolution res = allowedResolutions[data.resolutionIndex];
                // The fullscreen flag is true only when fullscreen is saved and the chosen size is
                // at least the display's native size. On a 1920x1080 monitor only index 0
                // qualifies, and the other sizes are passed false.
                bool useRealFs = (res.width >= Display.main.systemWidth &&
                                  res.height >= Display.main.systemHeight &&
                                  data.isFullscreen);
                Screen.SetResolution(res.width, res.height, useRealFs);

                if (resolutionDropdown != null)
                {
                    resolutionDropdown.value = data.resolutionIndex;
                    // Updates the dropdown's caption to match the value that was set in code.
                    resolutionDropdown.RefreshShownValue();
                }
            }
        }
        else
        {
            Debug.Log("No saved settings found. Using Unity defaults.");
        }
    }
}
