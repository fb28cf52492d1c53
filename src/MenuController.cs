/*
 * Switches menu focus between mouse and controller. Moving the mouse clears the selected button.
 * Directional input selects firstButton once the mouse has been still long enough. Controller mode
 * keeps a button selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{

    public Button firstButton;
    public float controllerDetectDelay = 1f;

    private bool isUsingController = false;
    private float lastMouseMoveTime = 0f;

    void Start()
    {
        EventSystem.current.SetSelectedGameObject(null);
    }

    void Update()
    {
        if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
        {
            lastMouseMoveTime = Time.time;
            if (isUsingController)
            {
                isUsingController = false;
                EventSystem.current.SetSelectedGameObject(null);
            }
        }

        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
        {
            // With a delay of 1, if the mouse last moved at 5.0 s, a stick push at 5.5 s is
            // ignored but one at 6.2 s selects firstButton.
            if (Time.time - lastMouseMoveTime > controllerDetectDelay && !isUsingController)
            {
                isUsingController = true;
                EventSystem.current.SetSelectedGameObject(firstButton.gameObject);
            }
        }

        if (isUsingController && EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(firstButton.gameObject);
        }
    }


}
