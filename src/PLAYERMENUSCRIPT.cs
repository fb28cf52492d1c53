/*
 * Runs the menu-screen player. On start it loads saved stats and selected maps and writes them
 * into the UI labels. Each frame it moves the body from the movement axes, wraps it across the
 * camera edges, and turns it toward the right stick or the mouse. Update throttles a
 * controller/mouse check and feeds typed characters into two letter-sequence matchers; the first
 * match activates snkaeobj, starts snakanim and calls menuManager.snakeMapUnlockSave. LateUpdate
 * aims only after DelayedInitialize has set initialized, and it shares lastMousePosition and
 * lastUsedController with DetectLastInputDevice, since both methods write them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class PLAYERMENUSCRIPT : MonoBehaviour
{
    #region PlayerProperties
    [Space(50)]
    [Header("PlayerProperties")]
    private Rigidbody2D rb;
    private float horizontal;
    public float speed;
    private float vertical;
    private Camera mainCam;
    private Vector2 screenBounds;
    /// <summary>
    /// Last normalized right-stick direction. LateUpdate keeps facing it for stickAimTimeout
    /// seconds after the stick goes idle.
    /// </summary>
    private Vector2 lastStickAim = Vector2.up;
    private float stickAimTimeout = 1f;
    /// <summary>
    /// Set true by stick use or a detected controller, and false once the mouse takes over.
    /// LateUpdate holds the stick aim only while it is true.
    /// </summary>
    private bool lastUsedController = false;

    public MenuManager menuManager;
    private float lastStickTime = 0f;       // When the player last moved the stick
    private Vector3 lastMousePosition;      // To detect subtle mouse movement
    private float controllerCheckTime = 0.1f; // How often to check for controller presence
    /// <summary>
    /// Time.time after which DetectLastInputDevice may run again.
    /// </summary>
    private float nextCheckTime = 0f;
    #endregion
    #region Saved Data
    [Space]
    [Header("Saved Data / Some server data")]
    public int cubeKillCounter;
    public int playerDeaths;
    public float playerTotalDistanceTraveled;
    public float totalLifeTimeLevel;
    public int totalTimeSurvivedHours;
    public int totalTimeSurvivedMinutes;
    public int totalTimeSurvivedSeconds;
    public int idLOAD;
    public int coinageload;

    [Space]
    public TextMeshProUGUI kills;
    public TextMeshProUGUI deaths;
    public TextMeshProUGUI distance;
    public TextMeshProUGUI level;
    public TextMeshProUGUI time;
    public TextMeshProUGUI id;

    public TextMeshProUGUI coin;
    public TextMeshProUGUI coin2;
    public TextMeshProUGUI coin3;


    #endregion
    #region Mapsallowed
    [Space]
    [Header("MAPS ALLOWED / BOUGHT")]
    public bool selectedMap1;
    public bool selectedMap2;
    public bool selectedMap3;
    public bool selectedMap4;
    public bool selectedMap4Snake;
    #endregion

    #region SnakeUnlock
    public Texture2D dotCursor; // Assign the image you want to use for the cursor (like only after effects or future stuff)
    public string targetWord = "snake";
    public string targetWord2 = "iamadevandyouarenotteehee123";
    #endregion


    /// <summary>
    /// Stays false until 0.1 s after Start, and LateUpdate does nothing until then.
    /// </summary>
    private bool initialized = false;

    void Start()
    {
      
        if (menuManager == null)
        {
            menuManager = FindAnyObjectByType<MenuManager>();
        }

        // The hotspot is the texture centre, using integer division: a 32x33 image gives (16, 16).
        // dotCursor must be assigned, or reading its size throws.
        Vector2 hotspot = new Vector2(dotCursor.width / 2, dotCursor.height / 2);
        Cursor.SetCursor(dotCursor, hotspot, CursorMode.Auto);

        rb = GetComponent<Rigidbody2D>();
        mainCam = Camera.main;

        if (snakanim == null)
        {
            snakanim = FindAnyObjectByType<snakeunlockanim>();
        }



        screenBounds = mainCam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, mainCam.transform.position.z));

        #region LoadData
        // With no save file this is a blank SaveData, so a first run shows zeros in every label.
        SaveData data = SaveSystem.LoadGame();

        // With no file all five map flags load as false.
        SaveDataSelectedMaps selectedMaps = SaveSystemSelectedMaps.LoadGame();
        selectedMap1 = selectedMaps.s1;
        selectedMap2 = selectedMaps.s2;
        selectedMap3 = selectedMaps.s3;
        selectedMap4 = selectedMaps.s4;
        selectedMap4Snake = selectedMaps.s5;

        cubeKillCounter =       data.killCount;
        playerDeaths =          data.totalPlayerDeaths;
        totalLifeTimeLevel =    data.s_totalLevel;
        playerTotalDistanceTraveled = data.s_totalTravelDistance;
        totalTimeSurvivedHours = data.s_totalHoursAlive;
        totalTimeSurvivedMinutes = data.s_totalMinutesAlive;
        totalTimeSurvivedSeconds = data.s_totalSecondsAlive;
        idLOAD =                data.s_playerSetID;
        coinageload =           data.s_coinage;

        #endregion

        #region TextUpdate
        kills.text =      "Total Kills :" + cubeKillCounter.ToString();
        deaths.text =     "Total Deaths: " + playerDeaths.ToString();
        level.text =      "Character Level: " + totalLifeTimeLevel.ToString();
        distance.text =   "Distance Traveled: " + playerTotalDistanceTraveled.ToString() + " Meters";
        time.text =       "Total Time Survived: " + totalTimeSurvivedHours.ToString() + "h: " + totalTimeSurvivedMinutes.ToString()+"m: " + totalTimeSurvivedSeconds.ToString()+"s";
        id.text =         "PlayeID: " + idLOAD.ToString();
        coin.text =       "Coinage: " + coinageload.ToString();
        coin2.text =      "Coinage: " + coinageload.ToString();
        coin3.text =      "Coinage: " + coinageload.ToString();
        #endregion

        // Aiming in LateUpdate is held back until this coroutine finishes.
        StartCoroutine(DelayedInitialize());
    }

    IEnumerator DelayedInitialize()
    {
        yield return new WaitForSeconds(0.1f);
        initialized = true;
    }

    /// <summary>
    /// Hides and locks the cursor while a controller is connected, and shows it again once the
    /// mouse moves with no controller.
    /// </summary>
    void DetectLastInputDevice()
    {
        // Throttled to run once every controllerCheckTime seconds (0.1 s), not every frame.
        if (Time.time < nextCheckTime) return;
        nextCheckTime = Time.time + controllerCheckTime;

        // Empty entries in the joystick name list are not counted, so only a non-empty name counts
        // as a connected controller.
        bool controllerConnected = Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name));
        Vector3 currentMousePosition = Input.mousePosition;
        // The squared threshold 0.01 means the mouse must move more than 0.1 pixel.
        bool mouseMoved = (currentMousePosition - lastMousePosition).sqrMagnitude > 0.01f;

        // The controller takes precedence: while one is connected, mouse movement does not bring
        // the cursor back.
        if (controllerConnected)
        {
            // Prioritize controller
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            lastUsedController = true;
        }
        else if (!controllerConnected && mouseMoved)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            lastUsedController = false;
        }

        lastMousePosition = currentMousePosition;
    }




    #region Update
    void Update()
    {
        DetectLastInputDevice();


        // Input.inputString holds only this frame's typed characters, so progress across frames
        // lives in currentIndex and currentIndex2. Lowering the input lets capitals match too.
        if (Input.anyKeyDown)
        {
            string input = Input.inputString.ToLower();

            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];

                // On a mismatch the same character is tested as a new start, so "snsnake" still
                // unlocks.
                if (c == targetWord[currentIndex])
                {
                    currentIndex++;

                    // Resetting to 0 right after a full match keeps currentIndex below
                    // targetWord.Length, so targetWord[currentIndex] stays in range.
                    if (currentIndex >= targetWord.Length)
                    {
                        Debug.Log("SECRET UNLOCKED: SNAKE!");
                        snkaeobj.SetActive(true);
                        snakanim.startSnake();
                        currentIndex = 0; // Reset
                        // snkaeobj, snakanim and menuManager must all be set by now. Typing the
                        // word again repeats the whole unlock.
                        menuManager.snakeMapUnlockSave();
                    }
                }
                else
                {
                    currentIndex = c == targetWord[0] ? 1 : 0; // Reset if wrong key
                }

                // The second sequence uses its own index and the same restart rule; a full match
                // only logs and resets.
                if (c == targetWord2[currentIndex2])
                {
                    currentIndex2++;

                    if (currentIndex2 >= targetWord2.Length)
                    {
                        Debug.Log("dev");
                        currentIndex2 = 0; // Reset
                    }
                }
                else
                {
                    currentIndex2 = c == targetWord2[0] ? 1 : 0; // Reset if wrong key
                }
            }
        }
    }
    #endregion

    #region FixedUpdate
    private void FixedUpdate()
    {
        // Raw axes have no smoothing, so keyboard input gives exactly -1, 0 or 1.
        horizontal = Input.GetAxisRaw("Horizontal");
        vertical = Input.GetAxisRaw("Vertical");

        // The axes are not normalized, so diagonals are faster: with speed 5 and both axes at 1,
        // velocity is (5, 5), about 7.07 units per second.
        rb.velocity = new Vector2(horizontal * speed, vertical * speed);


        // Refreshed every physics step, so any change to coinageload appears on all three labels.
        coin.text = "Coinage: " + coinageload.ToString();
        coin2.text = "Coinage: " + coinageload.ToString();
        coin3.text = "Coinage: " + coinageload.ToString();

        WrapAround(); //disbale this if you dont want your players to wrap around the map
    }

    /// <summary>
    /// Number of targetWord letters matched so far, from 0 up to targetWord.Length - 1 between
    /// checks.
    /// </summary>
    private int currentIndex = 0;

    public GameObject snkaeobj;
    public snakeunlockanim snakanim;

    /// <summary>
    /// Progress through targetWord2, kept the same way as currentIndex.
    /// </summary>
    private int currentIndex2 = 0;

    #endregion

    #region LateUpdate
    private void LateUpdate()
    {

        // Exit early if not initialized or main camera is missing
        if (!initialized || Camera.main == null) return;

        // --- Input ---
        // Use Horizontal2 and Vertical2 for right stick input (if mapped in Input Manager)
        float xInput = Input.GetAxis("Horizontal2"); // Left/Right = X
        float yInput = Input.GetAxis("Vertical2");   // Up/Down = Y
        Vector2 aimInput = new Vector2(xInput, yInput);

        // Check for any connected joystick controller
        bool controllerConnected = Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name));
        // sqrMagnitude 0.04 is a stick deflection of 0.2, which acts as a dead zone so small drift
        // doesn't take over aiming.
        bool stickOverridesMouse = controllerConnected && aimInput.sqrMagnitude > 0.04f;

        // Detect subtle mouse motion (to allow switching back to keyboard/mouse)
        Vector3 currentMousePosition = Input.mousePosition;
        bool mouseMoved = (currentMousePosition - lastMousePosition).sqrMagnitude > 0.01f;
        lastMousePosition = currentMousePosition;

        // --- STICK LOCK-IN ---
        // Case 1: Right stick is actively moving (override mouse and update aim)
        if (stickOverridesMouse)
        {
            lastUsedController = true;
            lastStickAim = aimInput.normalized;  // Save last known stick direction
            lastStickTime = Time.time;           // Record time stick was moved

            // Rotate player toward stick direction
            float angle = Mathf.Atan2(lastStickAim.y, lastStickAim.x) * Mathf.Rad2Deg;
            // Subtracting 90 degrees turns the sprite's up axis toward the aim: stick (1, 0) gives
            // angle 0 and a z rotation of -90, so up points right.
            transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
            return;
        }

        // Case 2: Stick is idle, but was moved recently (timeout not yet reached)
        if (controllerConnected && (Time.time - lastStickTime < stickAimTimeout) && lastStickAim != Vector2.zero  && lastUsedController)
        {
            float angle = Mathf.Atan2(lastStickAim.y, lastStickAim.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
            return;
        }

        // --- MOUSE AIM ---
        // Case 3: Switch back to mouse if it's moved (or no controller present)
        if (mouseMoved || !controllerConnected)
        {
            lastUsedController = false;
            // Standard mouse-to-world aiming logic
            Vector3 playerScreenPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 toMouse = currentMousePosition - playerScreenPos;

            // Skipped when the mouse is on the player, where Atan2 of a near-zero vector would
            // give an unstable angle.
            if (toMouse.sqrMagnitude > 0.01f)
            {
                float angle = Mathf.Atan2(toMouse.y, toMouse.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
            }
        }

    }

    #endregion

    #region Wrapping
    /// <summary>
    /// Moves the player to the opposite edge of the camera view once it is more than buffer past an
    /// edge.
    /// </summary>
    private void WrapAround()
    {

        Vector3 pos = transform.position;
        // This assumes an orthographic camera. With orthographicSize 5 and aspect 16/9 the view is
        // 10 by about 17.78, so a camera at the origin has camLeft about -8.89.
        float screenHeight = 2f * mainCam.orthographicSize;
        float screenWidth = screenHeight * mainCam.aspect;

        float camLeft = mainCam.transform.position.x - screenWidth / 2;
        float camRight = mainCam.transform.position.x + screenWidth / 2;
        float camBottom = mainCam.transform.position.y - screenHeight / 2;
        float camTop = mainCam.transform.position.y + screenHeight / 2;

        // After a wrap the player lands exactly at the opposite edge plus buffer. That spot
        // doesn't satisfy the opposite strict check, so it isn't wrapped straight back.
        float buffer = 0.5f;

        if (pos.x < camLeft - buffer)
        {
            pos.x = camRight + buffer;
        }
        else if (pos.x > camRight + buffer)
        {
            pos.x = camLeft - buffer;
        }

        if (pos.y < camBottom - buffer)
        {
            pos.y = camTop + buffer;
        }
        else if (pos.y > camTop + buffer)
        {
            pos.y = camBottom - buffer;
        }

        transform.position = pos;
    }
    #endregion
}
