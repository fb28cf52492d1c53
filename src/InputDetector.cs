/*
 * Every checkInterval seconds, records in the static IsControllerUsed whether the latest activity
 * came from the mouse or a controller. Mouse movement since the last check takes priority over
 * sticks and buttons. If neither happened, the flag keeps its value.
 */
using UnityEngine;

public class InputDetector : MonoBehaviour
{
    public static bool IsControllerUsed { get; private set; }
    private Vector3 lastMousePosition;

    public float checkInterval = 0.2f;
    private float nextCheckTime = 0f;

    void Update()
    {
        if (Time.time < nextCheckTime)
            return;

        nextCheckTime = Time.time + checkInterval;

        // sqrMagnitude > 1 means the mouse moved more than one pixel since the previous check.
        if ((Input.mousePosition - lastMousePosition).sqrMagnitude > 1f)
         {
            IsControllerUsed = false;
        }
        else if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0.2f ||
                 Mathf.Abs(Input.GetAxis("Vertical")) > 0.2f ||
                 Mathf.Abs(Input.GetAxis("Horizontal2")) > 0.2f ||
                 Mathf.Abs(Input.GetAxis("Vertical2")) > 0.2f||
                 Input.GetButtonDown("Submit") ||
                 Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            IsControllerUsed = true;
        }

        lastMousePosition = Input.mousePosition;
    }
}
