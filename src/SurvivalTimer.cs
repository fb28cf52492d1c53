/*
 * Counts time while the player's canLevel is false and shows it as hours:minutes:seconds.
 */
using UnityEngine;
using TMPro;

public class SurvivalTimer : MonoBehaviour
{
    public PlayerClass playerC;
    public TextMeshProUGUI timerText;
    private float elapsedTime = 0f ;
    public int s_hours;
    public int s_minutes;
    public int s_seconds;


    void Start()
    {
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
    }

    void Update()
    {
        if (!playerC.canLevel) 
        {
            elapsedTime += UnityEngine.Time.deltaTime;
            UpdateTimerUI();
        }
    }

    private void UpdateTimerUI()
    {
        s_hours = Mathf.FloorToInt(elapsedTime / 3600);
        // For example, 3725.4 seconds gives 1 hour, 125.4/60 = 2 minutes and 5 seconds, shown as
        // 01:02:05.
        s_minutes = Mathf.FloorToInt((elapsedTime % 3600) / 60);
        s_seconds = Mathf.FloorToInt(elapsedTime % 60);

        timerText.text = $"{s_hours:D2}:{s_minutes:D2}:{s_seconds:D2}";
    }



}
