/*
 * Drives the player in a Unity scene: physics movement and aiming, sprint stamina, automatic fire
 * for each equipped weapon, experience leveling, health, pickups and death. Update reads input,
 * fires weapons whose ready flags are set, checks death and leveling, and refreshes the level
 * labels; FixedUpdate applies velocity and rotation and starts the two particle loops. Each fire
 * method clears its ready flag and schedules a named reset through Invoke, and that delay sets the
 * fire rate. Reaching the experience threshold sets canLevel, which freezes the player and opens
 * the upgrade keypad until a select method raises one stat. Death adds the session counters to the
 * saved totals, saves them and returns to the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Everything here runs on this one component: the select methods are public so the upgrade UI can
/// call them, and the ResetShot methods are public but are only reached here through Invoke by
/// name. Because Start sets canLevel to true, the first Update stops the player and opens the
/// keypad, so the run begins with a pick before any movement.
/// </summary>
public class PlayerClass : MonoBehaviour
{
    #region PlayerVariables

    /// <summary>
    /// These session counters start at zero each run; SaveAllPlayerDataFIFI adds most of them into
    /// the matching totals further down when the player dies.
    /// </summary>
    [Header("Server Data General")]
    public int randSession;
    /// <summary>
    /// Compared against multiples of 1000 in Update to decide when to roll for the spook spawn.
    /// </summary>
    public int cubeKillCounterInSession;
    public float playerDistanceTraveledInSession;
    public int healthPacksPickedInSession;
    public int healthNodesPickedInSession;
    /// <summary>
    /// A float because addExp adds the raw experience value of each pickup, which can be
    /// fractional.
    /// </summary>
    public float expPacksPickedInSession;
    public int expNodesPickedInSession;
    /// <summary>
    /// If left unassigned in the inspector, Start looks one up in the scene; its s_hours, s_minutes
    /// and s_seconds are added to the totals on death.
    /// </summary>
    public SurvivalTimer timerToServer;



    [Space]
    [Header("Server Data Guns")]
    public int poisionCloudPick;
    public int bulletsPicked;

    [Space]
    [Header("Saved Data / Some server data")]
    public int playerSetID;
    public int cubeKillCounter;
    public int playerDeaths;
    public float playerTotalDistanceTraveled;
    public float totalLifeTimeLevel;
    public int totalHealthPacksPicked;
    public int totalHealthNodesPicked;
    public float totalExpPacksPicked;
    public int totalExpNodesPicked;
    /// <summary>
    /// The three time totals are kept as separate counters and summed field by field, so minutes
    /// and seconds are not carried over into the larger unit; 50 saved minutes plus 30 session
    /// minutes is stored as 80.
    /// </summary>
    public int totalTimeSurvivedHours;
    public int totalTimeSurvivedMinutes;
    public int totalTimeSurvivedSeconds;
    /// <summary>
    /// Position at the previous DistanceTraveled call; each call adds the gap to the session
    /// distance and then moves this forward.
    /// </summary>
    private Vector2 lastPosition;
    /// <summary>
    /// Lifetime coins from the save; coinsInSession is added to it only when the player dies.
    /// </summary>
    public int coins;
    public int coinsInSession;

    #endregion

    private Vector2 lastStickAim = Vector2.up; // Default facing up
    private float stickAimTimeout = 1f; // How long to keep rotation after stick is centered
    /// <summary>
    /// Time.time of the last FixedUpdate where the stick was outside its deadzone; the aim hold
    /// lasts stickAimTimeout seconds after it.
    /// </summary>
    private float lastStickTime;
    /// <summary>
    /// Shared by FixedUpdate and DetectLastInputDevice; both compare the current mouse position
    /// with it and then overwrite it.
    /// </summary>
    private Vector3 lastMousePosition;
    /// <summary>
    /// Time before which DetectLastInputDevice returns at once, so the joystick scan runs at most
    /// once per controllerCheckTime.
    /// </summary>
    private float nextCheckTime;
    private float controllerCheckTime = 0.1f;
    /// <summary>
    /// Set when the stick is used or a controller is found, cleared when the mouse takes over; the
    /// stick hold branch in FixedUpdate needs it to be true.
    /// </summary>
    private bool lastUsedController;


    [Space(50)]
    #region PlayerProperties

    [Header("PlayerProperties")]
    private Rigidbody2D rb;
    /// <summary>
    /// Raw axis values read each FixedUpdate, so each is -1, 0 or 1 on a keyboard.
    /// </summary>
    private float horizontal;
    private float vertical;

    public AudioSource source;
    public AudioClip upgradeClip;
    public AudioClip golcoinClip;

    public AudioClip hurtClip;
    public GameObject hurtParticlePrefab;
    /// <summary>
    /// Limits only the hurt sound and particle; takedamage still applies every hit inside this
    /// window.
    /// </summary>
    public float hurtCooldown = 0.2f;
    /// <summary>
    /// Starts far in the past so the first hit of the run always plays the hurt feedback.
    /// </summary>
    private float lastHurtTime = -999f;
    /// <summary>
    /// Set by Update when health reaches 0 with no extra life left; it stops movement, firing and
    /// aiming.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Set by PlayerDead so the save and the return-to-menu coroutine run once even though dead
    /// stays true every frame.
    /// </summary>
    public bool dieOnce;

    public GameObject returnTextObj;
    public TextMeshProUGUI returnText;
    public TextMeshProUGUI sessionIDtext;

    /// <summary>
    /// Each icon is activated the first time its weapon or upgrade is picked, and its paired label
    /// is rewritten with the current level every frame in Update.
    /// </summary>
    [Header("icons")]
    public GameObject bulleticon;
    public TextMeshProUGUI bit;

    public GameObject poisionicon;
    public TextMeshProUGUI pit;

    public GameObject raygunticon;
    public TextMeshProUGUI rit;

    public GameObject flameicon;
    public TextMeshProUGUI fit;

    public GameObject electricicon;
    public TextMeshProUGUI eit;

    public GameObject hommingmissileicon;
    public TextMeshProUGUI hommit;

    public GameObject fireworkicon;
    public TextMeshProUGUI frit;

    public GameObject ratgunicon;
    public TextMeshProUGUI rait;

    public GameObject lavagunicon;
    public TextMeshProUGUI lit;

    public GameObject archersicon;
    public TextMeshProUGUI arit;

    public GameObject spinningbladeicon;
    public TextMeshProUGUI spit;

    public GameObject railgunicon;
    public TextMeshProUGUI railit;

    public GameObject boomerangicon;
    public TextMeshProUGUI boit;

    public GameObject expicon;
    public TextMeshProUGUI expit;

    public GameObject stamicon;
    public TextMeshProUGUI stit;

    public GameObject healthicon;
    public TextMeshProUGUI hit;
    #endregion

    [Header("PlayerStats")]
    public GameObject jumpSP,jumpSPObj;
    /// <summary>
    /// True while the jumpscare coroutine runs; it blocks both a new spook spawn and a second
    /// trigger from a spook collision.
    /// </summary>
    public bool jumpSPOnce;
    /// <summary>
    /// Kill count at which the last spook roll happened, so a count that stays on a multiple of
    /// 1000 over many frames rolls only once.
    /// </summary>
    private int spookRolledAt;

    public AudioClip jumpClip;
    /// <summary>
    /// Loaded from the save, set true by the jumpscare and written back in PlayerDead.
    /// </summary>
    public bool jumpEncouter;
    public ExtraLifeTrigger lifeTrigger;
    /// <summary>
    /// Set to 1 by the shop; the first time health reaches 0 it is spent to refill health and
    /// stamina instead of dying.
    /// </summary>
    public int extraLife;
    /// <summary>
    /// Percent added to a weapon's damage on every level step, after that step's own increase; 0
    /// when no shop tier is owned.
    /// </summary>
    public float critdmgShop;
    /// <summary>
    /// Percent bonus on top of each experience gain in addExp.
    /// </summary>
    public float extraExpShop;
    /// <summary>
    /// Flat coin count added per pickup in addCoin, 0 or 1, so a 5-coin pickup gives 6 with the
    /// shop upgrade.
    /// </summary>
    public int doublegoldShop;
    public int playerDeathsinSession;
    public float level;
    /// <summary>
    /// The live movement speed FixedUpdate multiplies the input by; Update sets it each frame from
    /// walking or sprint speed unless fast walking holds it.
    /// </summary>
    public float speed;
    public float walkingSpeedOg;
    public float sprintSpeedOg;
    public float fastWalkingSpeedOg;
    public bool fastwalkinOn;
    /// <summary>
    /// Counts fast-walk pickups so only the newest coroutine ends the speed boost.
    /// </summary>
    private int fastWalkingPickups;
    public float health;
    public float maxHealth;
    /// <summary>
    /// While nonzero it takes each hit in full in place of health.
    /// </summary>
    public float armour;
    public float maxArmour;
    public float expPuRad;
    public float stamina;
    public float maxStamina;
    public float staminaDrain;
    public float staminaRegen;
    [Space]
    public bool canLevel;
    [Header("UI")]
    public upgradeUI ui;
    [Space]
    [Header("PlayerStatsForProgress")]
    public float currentExp;
    /// <summary>
    /// Experience needed for the next level; LevelManger raises it by 500 on every level-up.
    /// </summary>
    public float expToLevel;
    public float expPuRadStart;
    public CircleCollider2D expPuRadObj;

    public bool poisionCloudEquipped;
    public bool poisionCanLevel;
    public int poisionCloudCurrentLevel;
    public int poisionCloudMaxLevel;
    public float poisionCloudDmg;
    public float poisionCloudDmgOverTime;
    public CircleCollider2D poisionCloudObj;
    public PolygonCollider2D ratSprayObj;
    public GameObject poisionCloudPrefab;
    public Transform poisionCloudSpawn;

    public bool bulletsEquipped;
    public bool bulletsCanLevel;
    public int bulletsCurrentLevel;
    public int bulletsMaxLevel;
    public float bulletDmg;
    public float bulletSpeed;
    public float spread;
    public int bulletsPerTap;
    public float timeBetweenShooting;
    public float bulletLifeTime;
    public Transform firepoint1;
    public Transform firepoint2;
    public Transform firepoint3;
    public GameObject bulletProjectile;
    public bool shooting;
    public bool readyToShoot;

    public bool FlameThrowerEquipped;
    public bool FlameThrowerCanLevel;
    public int FlameThrowerCurrentLevel;
    public int FlameThrowerMaxLevel;
    public float FlameThrowerDmg;
    public float FlameThrowerSpeed;
    public float FlameThrowerspread;
    public int FlameThrowerPerTap;
    public float FlameThrowertimeBetweenShooting;
    public float FlameThrowerbulletLifeTime;
    public GameObject FlameThrowerProjectile;
    public bool FlameThrowershooting;
    public bool FlameThrowerreadyToShoot;

    public bool RayGunEquipped;
    public bool RayGunCanLevel;
    public int RayGunCurrentLevel;
    public int RayGunMaxLevel;
    public float RayGunDmg;
    public float RayGunSpeed;
    public float RayGunspread;
    public int RayGunPerTap;
    public float RayGuntimeBetweenShooting;
    public float RayGunbulletLifeTime;
    public GameObject RayGunProjectile;
    public GameObject alienBoi;
    public bool RayGunshooting;
    public bool RayGunreadyToShoot;
    public float RayGunSplashDeleteTimer;
    public float RayGunSplashDmg;

    public bool ElectricLuncherEquipped;
    public bool ElectricLuncherCanLevel;
    public int ElectricLuncherCurrentLevel;
    public int ElectricLuncherMaxLevel;
    public float ElectricLuncherDmg;
    public float ElectricLuncherDmgOverTime;
    public float ElectricLuncherSpeed;
    public float ElectricLuncherspread;
    public int ElectricLunchererTap;
    public float ElectricLunchertimeBetweenShooting;
    public float ElectricLuncherbulletLifeTime;
    public GameObject ElectricLuncherProjectile;
    public GameObject ElectricLuncherProjectile2;
    public bool ElectricLunchershooting;
    public bool ElectricLuncherreadyToShoot;
    private float randomCloudSpawnTimer;

    public bool RailGunEquipped;
    public bool RailGunCanLevel;
    public int RailGunCurrentLevel;
    public int RailGunrMaxLevel;
    public float RailGunrDmg;
    public float RailGunSpeed;
    public float RailGunspread;
    public float RailGuntimeBetweenShooting;
    public float RailGunbulletLifeTime;
    public GameObject RailGunLuncherProjectile;
    public bool RailGunshooting;
    public bool RailGunreadyToShoot;

    public bool BoomerangEquipped;
    public bool BoomerangCanLevel;
    public int BoomerangCurrentLevel;
    public int BoomerangMaxLevel;
    public float BoomerangtimeBetweenShooting;
    public bool BoomerangreadyToShoot;
    public GameObject boomerangPrefab;
    public bool BoomerangIsReturning;

    public bool HommingMissileEquipped;
    public int HommingMissileCurrentLevel;
    public int HommingMissileMaxLevel;
    public float HommingMissileDmg;
    public float HommingMissileDmgSplash;
    public float HommingMissileSpeed;
    public float HommingMissileRotateSpeed;
    public bool HommingMissileCanLevel;
    public float HommingMissiletimeBetweenShooting;
    public float HommingMissilebulletLifeTime;
    public GameObject HommingMissilerProjectile;
    public bool HommingMissilehooting;
    public bool HommingMissilereadyToShoot;

    public bool FireworkGunEquipped;
    public bool FireworkGunCanLevel;
    public int FireworkGunCurrentLevel;
    public int FireworkGunMaxLevel;
    public float FireworkGunDmg;
    public float FireworkGunDeleteTimer;
    public float FireworkGunSplashDmg;
    public float FireworkGunSpeed;
    public float FireworkGunspread;
    public int FireworkGunTap;
    public float FireworkGuntimeBetweenShooting;
    public float FireworkGunbulletLifeTime;
    public GameObject FireworkGunProjectile;
    public bool FireworkGunrreadyToShoot;

    public bool RatGunEquipped;
    public int RatGunCurrentLevel;
    public bool RatGunCanLevel;
    public GameObject ratSprayPrefab;
    public Transform ratSprayspawn;
    public float ratgunDmgOverTime;
    public float ratTransitiontime;

    public bool LavaGunEquipped;
    public bool LavaGunCanLevel;
    public int LavaGunCurrentLevel;
    public int LavaGunMaxLevel;
    public float LavaGuntDmg;
    public float LavaGunDmgOverTime;
    public float LavaGunSpeed;
    public float LavaGunspread;
    public int LavaGunPerTap;
    public float LavaGuntimeBetweenShooting;
    public float LavaGunLifeTime;
    public float LavaSplashLifeTime;
    public Vector3 LavaSplashRadius;
    public GameObject LavaGunProjectile;
    public bool LavaGunshooting;
    public bool LavaGunreadyToShoot;

    public bool ArchersEquipped;
    public bool ArchersCanLevel;
    public int ArchersCurrentLevel;
    public int ArchersMaxLevel;
    public float ArchersDmg;
    public float ArchersSpeed;
    public float Archersspread;
    public int ArchersPerTap;
    public float ArcherstimeBetweenShooting;
    public float ArchersLifeTime;
    public GameObject ArchersProjectile;
    public bool Archersshooting;
    public bool ArchersreadyToShoot;
    public Transform ArcherPos1;
    public Transform ArcherPos2;
    public Transform ArcherPos3;
    public Transform ArcherPos4;

    public bool SpinningBladesEquipped;
    public bool SpinningBladesCanLevel;
    public int SpinningBladesCurrentLevel;
    public int SpinningBladesMaxLevel;
    public float SpinningBladesDmg;
    public GameObject blade1;
    public GameObject blade2;
    public GameObject blade3;
    public GameObject blade4;

    public bool expMultiplierEquipped;
    public bool expMultiplierCanLevel;
    public int expMultiplierCurrentLevel;
    public int expMultiplierMaxLevel;
    public float expMultiplierFloat;
    public float increasePercentage;

    public bool PortalGunEquipped;
    public bool PortalGunCanLevel;
    public int PortalGunCurrentLevel;
    public int PortalGunMaxLevel;

    public bool maxHealthEquipped;
    public bool maxHealthCanLevel;
    public int maxHealthCurrentLevel;
    public int maxHealthMaxLevel;

    public bool maxStaminaEquipped;
    public bool maxStaminaCanLevel;
    public int maxStaminaCurrentLevel;
    public int maxStaminaMaxLevel;

    /// <summary>
    /// Resets run state, loads the saved totals and applies the permanent shop tiers. Shop bonuses
    /// add to the values set in the inspector, so the final stats are inspector value plus tier
    /// bonus.
    /// </summary>
    private void Start()
    {
        #region PlayerRigidBody
        // Cached here because FixedUpdate, StopMovement and the boomerang spawn all use it every
        // frame or throw.
        rb = GetComponent<Rigidbody2D>();
        #endregion

        #region PlayerLevelVariables
        currentExp = 0;

        poisionCloudEquipped = false;
        poisionCloudStart = false;

        dead = false;
        dieOnce = false;
        // Starting with canLevel true makes the first Update open the keypad, so the player picks
        // a first weapon before moving.
        canLevel = true;

        // Random.Range with ints excludes the upper bound, so the session number is 1 to 99999.
        randSession = UnityEngine.Random.Range(1, 100000);
        sessionIDtext.text = "sessionID: " + randSession;

        fastwalkinOn = false;

        #endregion
        #region PlayerSave
        // The saved totals are the base that the session counters are added to in
        // SaveAllPlayerDataFIFI; session counters themselves always start at zero.
        SaveData playerData = SaveSystem.LoadGame();
        playerSetID = playerData.s_playerSetID;
        cubeKillCounter = playerData.killCount;
        playerDeaths = playerData.totalPlayerDeaths;
        totalLifeTimeLevel = playerData.s_totalLevel;
        totalHealthNodesPicked = playerData.s_totalHealthNodes;
        totalHealthPacksPicked = playerData.s_totalHealthPicked;
        totalExpNodesPicked = playerData.s_totalExpNodes;
        totalExpPacksPicked = playerData.s_totalExpPicked;
        totalTimeSurvivedHours = playerData.s_totalHoursAlive;
        totalTimeSurvivedMinutes = playerData.s_totalMinutesAlive;
        totalTimeSurvivedSeconds = playerData.s_totalSecondsAlive;
        playerTotalDistanceTraveled = playerData.s_totalTravelDistance;
        coins = playerData.s_coinage;
        jumpEncouter = playerData.s_encounter;
        // A zero id marks a save that has none yet; the new random id is kept in memory and stored
        // by the save in PlayerDead.
        if (playerSetID == 0)
        {
            playerSetID = UnityEngine.Random.Range(700000, 800000);
        }
        if (timerToServer == null)
        {
            timerToServer = FindAnyObjectByType<SurvivalTimer>();
        }

        //shop
        SaveDataPerma playerDataPerma = SaveSystemPerma.LoadGame();
        // Each shop tier adds a fixed bonus to both the current and maximum value, so the run
        // starts full: tier 2 health turns 100/100 into 200/200. A tier value outside 1 to 3 adds
        // nothing.
        if(playerDataPerma.shop_hp == 1)
        {
            health += 50;
            maxHealth += 50;
        }
        else if (playerDataPerma.shop_hp == 2)
        {
            health += 100;
            maxHealth += 100;
        }
        else if (playerDataPerma.shop_hp == 3)
        {
            health += 150;
            maxHealth += 150;
        }

        // Stamina tiers follow the same 50, 100, 150 steps as health.
        if (playerDataPerma.shop_stamina == 1)
        {
            stamina += 50;
            maxStamina += 50;
        }
        else if (playerDataPerma.shop_stamina == 2)
        {
            stamina += 100;
            maxStamina += 100;
        }
        else if (playerDataPerma.shop_stamina == 3)
        {
            stamina += 150;
            maxStamina += 150;
        }

        // Armour tiers add 10, 20 or 30 to both current and maximum armour.
        if (playerDataPerma.shop_armor == 1)
        {
            armour += 10;
            maxArmour += 10;
        }
        else if (playerDataPerma.shop_armor == 2)
        {
            armour += 20;
            maxArmour += 20;
        }
        else if (playerDataPerma.shop_armor == 3)
        {
            armour += 30;
            maxArmour += 30;
        }

        // Speed tiers raise the base walk and sprint speeds that Update copies into speed each
        // frame; fast walking speed is not changed.
        if (playerDataPerma.shop_speed == 1)
        {
            walkingSpeedOg += 0.5f;
            sprintSpeedOg += 0.5f;
        }
        else if (playerDataPerma.shop_speed == 2)
        {
            walkingSpeedOg++;
            sprintSpeedOg++;
        }
        else if (playerDataPerma.shop_speed == 3)
        {
            walkingSpeedOg += 2;
            sprintSpeedOg += 2;
        }

        if (playerDataPerma.shop_extralife == 1)
        {
            extraLife = 1;
        }
        // These tiers set a percent rather than adding to one, so tier 3 gives a flat 10 percent
        // extra on every damage step.
        if (playerDataPerma.shop_critdmg == 1)
        {
            critdmgShop = 5;
        }
        else if (playerDataPerma.shop_critdmg == 2)
        {
            critdmgShop = 7;
        }
        else if (playerDataPerma.shop_critdmg == 3)
        {
            critdmgShop = 10;

        }
        // Tier 2 gives 20 percent extra experience on every pickup; only tiers 1 and 2 are
        // checked.
        if (playerDataPerma.shop_extraexp == 1)
        {
            extraExpShop = 10;
        }
        else if (playerDataPerma.shop_extraexp == 2)
        {
            extraExpShop = 20;

        }

        if (playerDataPerma.shop_doublegold == 1)
        {
            doublegoldShop = 1;
        }

        // Regeneration is per second, since staminaRegenerate multiplies it by Time.deltaTime.
        if (playerDataPerma.shop_staminaregen == 1)
        {
            staminaRegen += 0.1f;
        }
        else if(playerDataPerma.shop_staminaregen == 2)
        {
            staminaRegen += 0.3f;
        }
        else if (playerDataPerma.shop_staminaregen == 3)
        {
            staminaRegen += 0.4f;
        }


        #endregion
        #region Old input
        // Arms the first electric cloud with the starting interval; the countdown only runs once
        // the launcher is above level 5.
        randomCloudSpawnTimer = randomCloudSpawnInterval;
        #endregion 
    }
   

    /// <summary>
    /// Physics-rate movement and aim, skipped while an upgrade is pending or the player is dead, so
    /// the body keeps the zero velocity StopMovement gave it.
    /// </summary>
    private void FixedUpdate() {
        if (!canLevel && !dead) 
        {
               #region PlayerMovement
            // Raw axes give diagonal movement a larger speed: with both axes at 1 and speed 5 the
            // velocity is about 7.07.
            horizontal = Input.GetAxisRaw("Horizontal");
            vertical = Input.GetAxisRaw("Vertical");
            rb.velocity = new Vector2(horizontal * speed, vertical * speed);
            #endregion

            #region PlayerController
            // Check if a controller is connected
            bool hasController = Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name));
            // Input from right stick (usually axes 4 and 5)
            float stickX = Input.GetAxis("Horizontal2");
            float stickY = Input.GetAxis("Vertical2");
            // The right stick is read every step, but it only counts when a named joystick is
            // connected and the stick passes the deadzone.
            Vector2 controllerAim = new Vector2(stickX, stickY);
            // Deadzone
            bool stickIsMoving = hasController && controllerAim.sqrMagnitude > 0.04f;
            // Mouse movement detection
            Vector3 currentMousePos = Input.mousePosition;
            // A move of more than 0.1 pixels since the last step counts as mouse use; the stored
            // position is updated at once so the next step compares against this one.
            bool mouseMoved = (currentMousePos - lastMousePosition).sqrMagnitude > 0.01f;
            lastMousePosition = currentMousePos;

            // === AIM HANDLING ===
            if (stickIsMoving) {
                // Moving the stick, always prioritize it
                lastUsedController = true;
                // Normalised so the held direction keeps unit length for the hold branch below.
                lastStickAim = controllerAim.normalized;
                lastStickTime = Time.time;

                // Atan2 gives the angle from the positive x axis; subtracting 90 turns the
                // transform so its up axis, which the firepoints shoot along, points at the aim. A
                // stick pushed right gives 0 degrees and a z rotation of -90.
                float controllerAngle = Mathf.Atan2(lastStickAim.y, lastStickAim.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.Euler(0, 0, controllerAngle - 90);

            } else if (hasController && Time.time - lastStickTime < stickAimTimeout && lastStickAim != Vector2.zero && lastUsedController) {
                // Keep rotating in last known direction if stick is idle but was moved recently
                float controllerAngle = Mathf.Atan2(lastStickAim.y, lastStickAim.x) * Mathf.Rad2Deg;
                // Holds the last stick direction for stickAimTimeout seconds after the stick
                // centres, so the aim does not jump to the mouse on a brief release.
                transform.rotation = Quaternion.Euler(0, 0, controllerAngle - 90);

            } else if (mouseMoved || !hasController) {
                // Use mouse aim
                lastUsedController = false;

                // The mouse is in screen pixels, so the player's position is moved to screen space
                // before taking the difference.
                Vector3 playerScreenPos = Camera.main.WorldToScreenPoint(transform.position);
                Vector3 mouseDirection = currentMousePos - playerScreenPos;

                // Skipping a near-zero direction keeps Atan2 from snapping the rotation when the
                // cursor sits on the player.
                if (mouseDirection.sqrMagnitude > 0.01f) // Only rotate if mouse isn't directly over player
                {
                    float mouseAngle = Mathf.Atan2(mouseDirection.y, mouseDirection.x) * Mathf.Rad2Deg;
                    transform.rotation = Quaternion.Euler(0, 0, mouseAngle - 90);
                }
            }
            // === SPRAY HANDLING ===
            if (poisionCloudStart) {
                // The flag is cleared before starting the coroutine so the endless spawn loop is
                // started once; it is set by the first pick of the weapon and consumed on the next
                // step that is not paused.
                poisionCloudStart = false;
                StartCoroutine(SpawnPoisionCloudParticles());
            }
            if (ratSprayStart) {
                ratSprayStart = false;
                StartCoroutine(SpawnRatSprayParticle());
            }


            #endregion
        }   
    }
    #region SpawnPoisionCloudParticles
    public bool poisionCloudStart;
    public float poisionCloudSpawnInterval;
    public float poisionCloudParticleLifetime;

    /// <summary>
    /// Runs for the rest of the object's life once started, spawning a cloud every
    /// poisionCloudSpawnInterval seconds; later level-ups change its size through
    /// poisionCloudCurrentLevel without restarting it.
    /// </summary>
    private IEnumerator SpawnPoisionCloudParticles()
    {
        while (true)
        {
            yield return new WaitForSeconds(poisionCloudSpawnInterval);

            GameObject particleInstance = Instantiate(poisionCloudPrefab, poisionCloudSpawn.position, Quaternion.identity);
            // From level 2 each axis of the scale grows by 0.13 per level above 1, capped at 1.17:
            // level 4 adds 0.39 and level 10 or higher adds 1.17.
            if (poisionCloudCurrentLevel >= 2)
            {
                float xScale = Mathf.Min((poisionCloudCurrentLevel - 1) * 0.13f, 1.17f);
                particleInstance.transform.localScale += new Vector3(xScale, xScale, xScale);
            }
            // Each cloud removes itself after poisionCloudParticleLifetime seconds, so at most
            // lifetime divided by interval clouds exist at once.
            Destroy(particleInstance, poisionCloudParticleLifetime);
        }
    }
    #endregion

    #region SpawnRatSprayParticles
    public bool ratSprayStart;
    public float ratSpraySpawnInterval;
    public float ratSprayParticleLifetime;
    /// <summary>
    /// Same endless pattern as the poison loop; the spray takes the spawn point's rotation so it
    /// follows the player's aim.
    /// </summary>
    private IEnumerator SpawnRatSprayParticle()
    {
        while (true)
        {
            yield return new WaitForSeconds(ratSpraySpawnInterval);

            GameObject particleInstance = Instantiate(ratSprayPrefab, ratSprayspawn.position, ratSprayspawn.rotation);
            Destroy(particleInstance, ratSprayParticleLifetime);
        }
    }
    #endregion

    /// <summary>
    /// Picks cursor visibility from the input device, throttled to once per controllerCheckTime. A
    /// connected controller always hides and locks the cursor; the cursor only comes back when no
    /// controller is found and the mouse has moved.
    /// </summary>
    private void DetectLastInputDevice()
    {
        if (Time.time < nextCheckTime) return;
        nextCheckTime = Time.time + controllerCheckTime;

        // Joystick names can contain empty strings for unplugged slots, so only a non-empty name
        // counts as a controller.
        bool hasController = Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name));
        Vector3 currentMousePos = Input.mousePosition;
        bool mouseMoved = (currentMousePos - lastMousePosition).sqrMagnitude > 0.01f;

        if (hasController) {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            lastUsedController = true;
        }
        else if (!hasController & mouseMoved) {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            lastUsedController = false;
        }

        // Shares lastMousePosition with FixedUpdate, so each method's next check compares against
        // whichever of them ran last.
        lastMousePosition = currentMousePos;
    }


    /// <summary>
    /// Per-frame game logic. Order matters: inputs and firing run first, then death and distance,
    /// then the labels, then LevelManger, so a level-up reached this frame stops the player in the
    /// same frame.
    /// </summary>
    [Obsolete]
    private void Update() {
        DetectLastInputDevice();
        // Runs once for each nonzero multiple of 1000 the session kill count reaches, so each makes
        // a single one-in-ten spawn roll.
        if(cubeKillCounterInSession > 0 && cubeKillCounterInSession % 1000 == 0 && cubeKillCounterInSession != spookRolledAt)
        {
            // Recording the count before rolling keeps the roll from repeating while the counter
            // stays at this value.
            spookRolledAt = cubeKillCounterInSession;
            tryspawnSpook();
        }
        // Sprint, firing, death and distance are skipped while an upgrade is pending or the player
        // is dead.
        if (!canLevel & !dead) 
        {
            #region PlayerMovement
            // Sprint holds while Shift or the Sprint axis is pressed and stamina is above 0; drain
            // is per second, and stamina can dip just below 0 on the last sprint frame.
            if ((Input.GetKey(KeyCode.LeftShift) || Input.GetAxis("Sprint") > 0.1f) && stamina > 0) 
            {
                stamina -= staminaDrain * Time.deltaTime;
                // While fast walking is active the boost speed is left as is, so sprint and walk
                // do not overwrite it.
                if(!fastwalkinOn)
                    speed = sprintSpeedOg;
            }
            else
            {
                if (!fastwalkinOn)
                    speed = walkingSpeedOg;
            }

            // Regeneration also runs while sprinting, so the net drain per second is staminaDrain
            // minus staminaRegen.
            staminaRegenerate();
            #endregion

            #region PlayerShootMech
            // Each equipped weapon fires on its own timer with no button needed; a weapon fires as
            // soon as its ready flag comes back.
            if (bulletsEquipped) 
            {
                MyInput();
            }
            if (FlameThrowerEquipped)
            {
                MyInputFlameThrower();
            }
            if (RayGunEquipped)
            {
                MyInputRayGun();
            }
            if (RailGunEquipped)
            {
                MyInputRailGun();
            }
            if (ElectricLuncherEquipped)
            {
                MyInputElectricLuncher();
            }
            if (BoomerangEquipped)
            {
                MyInputBoomerang();
            }
            if (LavaGunEquipped)
            {
                MyInputLavaGun();
            }
            if (HommingMissileEquipped)
            {
                MyInputHommingMissle();
            }
            if (FireworkGunEquipped)
            {
                MyInputFireworkGun();
            }
            if (ArchersEquipped)
            {
                MyInputArchers();
            }
            #endregion


            #region PlayerHealth/Deaths



            // The extra life is spent the first time health drops to 0 or below, refilling health
            // and stamina; only with no extra life left does the player die.
            if (health <= 0)
            {
                if(extraLife == 1)
                {
                    // Lets the extra-life object play its break; the player's own state is reset
                    // on the next lines either way.
                    FindObjectOfType<ExtraLifeTrigger>().TriggerBreak();
                    health = maxHealth;
                    stamina = maxStamina;
                    extraLife = 0;
                }

                else dead = true;
            }

            // Runs in the same frame as death; dieOnce, set in PlayerDead, keeps it from repeating
            // in later frames.
            if (dead & !dieOnce) 
            {
                StopMovement();
                PlayerDead();
            }

            #endregion
            // Distance is only added while the player can move, so time in the upgrade menu or
            // after death adds nothing.
            DistanceTraveled();
        }
        #region UI
        // The labels are rewritten every frame, even while paused or dead, from the level counters
        // the select methods raise.
        bit.text = bulletsCurrentLevel.ToString();
        pit.text = poisionCloudCurrentLevel.ToString();
        rit.text = RayGunCurrentLevel.ToString();
        fit.text = FlameThrowerCurrentLevel.ToString();
        eit.text = ElectricLuncherCurrentLevel.ToString();
        frit.text = FireworkGunCurrentLevel.ToString();
        rait.text = RatGunCurrentLevel.ToString();
        lit.text = LavaGunCurrentLevel.ToString();
        arit.text = ArchersCurrentLevel.ToString();
        spit.text = SpinningBladesCurrentLevel.ToString();
        boit.text = BoomerangCurrentLevel.ToString();
        expit.text = expMultiplierCurrentLevel.ToString();
        stit.text = maxStaminaCurrentLevel.ToString();
        hit.text = maxHealthCurrentLevel.ToString();
        hommit.text = HommingMissileCurrentLevel.ToString();
        railit.text = RailGunCurrentLevel.ToString();
        #endregion

        // Checked every frame, including while dead; it only acts once currentExp reaches
        // expToLevel.
        LevelManger();

        // Repeats each frame until a select method clears canLevel, so the player stays stopped
        // while the keypad is open.
        if (canLevel) 
        {
            StopMovement();
            ui.OpenKeypad();
        } 

    }
    /// <summary>
    /// Adds the straight-line distance since the last call, so the total is the sum of per-frame
    /// steps.
    /// </summary>
    public void DistanceTraveled()
    {
        Vector2 currentPosition = transform.position;
        float distanceMoved = Vector2.Distance(currentPosition, lastPosition);
        playerDistanceTraveledInSession += distanceMoved;
        lastPosition = currentPosition;
    }
    /// <summary>
    /// Folds this run's counters into the lifetime totals; it must run once per death, since a
    /// second call would add the same session values again.
    /// </summary>
    public void SaveAllPlayerDataFIFI()
    {
            totalExpNodesPicked += expNodesPickedInSession;
            totalExpPacksPicked += expPacksPickedInSession;
            totalHealthNodesPicked += healthNodesPickedInSession;
            totalHealthPacksPicked += healthPacksPickedInSession;
            totalLifeTimeLevel += level;
            // The timer's hours, minutes and seconds are each added to their own total without
            // carrying between them.
            totalTimeSurvivedHours += timerToServer.s_hours;
            totalTimeSurvivedMinutes += timerToServer.s_minutes;
            totalTimeSurvivedSeconds += timerToServer.s_seconds;
            playerTotalDistanceTraveled += playerDistanceTraveledInSession;
            playerDeaths += playerDeathsinSession;
            coins += coinsInSession;
    }

    /// <summary>
    /// One level per check: when currentExp reaches expToLevel, canLevel is set, the threshold
    /// rises by 500 and currentExp restarts at 0, so any surplus is dropped. With a threshold of
    /// 1000 and 1030 exp, the level goes up, the next threshold is 1500 and the stored exp is 0.
    /// </summary>
    private void LevelManger() {

        if (currentExp >= expToLevel) 
        {

            canLevel = true;
            expToLevel += 500f;
            currentExp = 0f;
            level += 1;
            source.PlayOneShot(upgradeClip);
        }

    }
    /// <summary>
    /// Resets speed to walking and zeroes velocity; FixedUpdate is paused by canLevel or dead at
    /// each call site, so the body stays still.
    /// </summary>
    public void StopMovement() 
    {
        speed = walkingSpeedOg;
        rb.velocity = Vector2.zero;
        rb.angularVelocity = 0f; 
    }


    #region SelectWeapons
    /// <summary>
    /// Each select method follows one pattern: raise the level by 1, on the first pick mark the
    /// weapon equipped and show its icon, set its CanLevel flag so its manager applies exactly one
    /// step, then clear canLevel and close the keypad to resume play.
    /// </summary>
    public void selectWeaponPoisionCloud() 
    {
        if (poisionCloudCurrentLevel == 0)
        {
            poisionCloudCurrentLevel += 1;
            poisionCloudEquipped = true;
            poisionCanLevel = true;
            // Starts the endless cloud loop on the next unpaused FixedUpdate; later picks do not
            // set it again, so only one loop runs.
            poisionCloudStart = true;
            PoisionLevelMangerNoLimit();
            poisionicon.SetActive(true);

        }
        else
        {
            poisionCloudCurrentLevel += 1;
            poisionCanLevel = true;
            PoisionLevelMangerNoLimit();
        }
        // Clearing canLevel here is what unpauses Update and FixedUpdate.
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// The first pick also sets readyToShoot, which starts the bullet fire cycle on the next
    /// Update.
    /// </summary>
    public void selectWeaponBullets() 
    {
        if (bulletsCurrentLevel == 0)
        {
            bulletsCurrentLevel += 1;
            bulletsEquipped = true;
            bulletsCanLevel = true;
            readyToShoot = true;
            BulletsLevelMangerNoLimit();
            bulleticon.SetActive(true);

        }
        else
        {
            bulletsCurrentLevel += 1;
            bulletsCanLevel = true;
            BulletsLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Same pattern as the other select methods; the first pick arms the flame thrower's fire flag.
    /// </summary>
    public void selectWeaponFlameThrower()
    {

        if (FlameThrowerCurrentLevel == 0)
        {
            FlameThrowerCurrentLevel += 1;
            FlameThrowerEquipped = true;
            FlameThrowerCanLevel = true;
            FlameThrowerreadyToShoot = true;
            FlameThrowerLevelMangerNoLimit();
            flameicon.SetActive(true);

        }
        else
        {
            FlameThrowerCurrentLevel += 1;
            FlameThrowerCanLevel = true;
            FlameThrowerLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Same pattern; level 7 of the ray gun also spawns a companion object inside its manager.
    /// </summary>
    public void selectWeaponRayGun()
    {

        if (RayGunCurrentLevel == 0)
        {
            RayGunCurrentLevel += 1;
            RayGunEquipped = true;
            RayGunCanLevel = true;
            RayGunreadyToShoot = true;
            RayGunLevelMangerNoLimit();
            raygunticon.SetActive(true);

        }
        else
        {
            RayGunCurrentLevel += 1;
            RayGunCanLevel = true;
            RayGunLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Same pattern; from level 6 the launcher also spawns random clouds around the player.
    /// </summary>
    public void selectWeaponElectricLuncher()
    {

        if (ElectricLuncherCurrentLevel == 0)
        {
            ElectricLuncherCurrentLevel += 1;
            ElectricLuncherEquipped = true;
            ElectricLuncherCanLevel = true;
            ElectricLuncherreadyToShoot = true;
            ElectricLuncherLevelMangerNoLimit();
            electricicon.SetActive(true);

        }
        else
        {
            ElectricLuncherCurrentLevel += 1;
            ElectricLuncherCanLevel = true;
            ElectricLuncherLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Same pattern; the rail gun's manager shortens its cooldown at levels 3, 7 and 10.
    /// </summary>
    public void selectWeaponRailGun()
    {

        if (RailGunCurrentLevel == 0)
        {
            RailGunCurrentLevel += 1;
            RailGunEquipped = true;
            RailGunCanLevel = true;
            RailGunreadyToShoot = true;
            RailGunNoLimit();
            railgunicon.SetActive(true);


        }
        else
        {
            RailGunCurrentLevel += 1;
            RailGunCanLevel = true;
            RailGunNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Same pattern; from level 7 each throw launches a second boomerang in the opposite direction.
    /// </summary>
    public void selectWeaponBoomerang()
    {

        if (BoomerangCurrentLevel == 0)
        {
            BoomerangCurrentLevel += 1;
            BoomerangEquipped = true;
            BoomerangCanLevel = true;
            BoomerangreadyToShoot = true;
            BoomerangNoLimit();
            boomerangicon.SetActive(true);

        }
        else
        {
            BoomerangCurrentLevel += 1;
            BoomerangCanLevel = true;
            BoomerangNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    public void selectWeaponHomingMissile()
    {

        if (HommingMissileCurrentLevel == 0)
        {
            HommingMissileCurrentLevel += 1;
            HommingMissileEquipped = true;
            HommingMissileCanLevel = true;
            HommingMissilereadyToShoot = true;
            HommingMissleNoLimit();
            hommingmissileicon.SetActive(true);

        }
        else
        {
            HommingMissileCurrentLevel += 1;
            HommingMissileCanLevel = true;
            HommingMissleNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    public void selectWeaponFireWorkGun()
    {

        if (FireworkGunCurrentLevel == 0)
        {
            FireworkGunCurrentLevel += 1;
            FireworkGunEquipped = true;
            FireworkGunCanLevel = true;
            FireworkGunrreadyToShoot = true;
            FireworkGunNoLimit();
            fireworkicon.SetActive(true);

        }
        else
        {
            FireworkGunCurrentLevel += 1;
            FireworkGunCanLevel = true;
            FireworkGunNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Unlike the guns, the rat gun has no ready flag; its first pick sets ratSprayStart to launch
    /// the endless spray loop in FixedUpdate.
    /// </summary>
    public void selectWeaponRatGun()
    {

        if (RatGunCurrentLevel == 0)
        {
            RatGunCurrentLevel += 1;
            RatGunEquipped = true;
            RatGunCanLevel = true;
            ratSprayStart = true;
            RatGunMangerNoLimit();
            ratgunicon.SetActive(true);

        }
        else
        {
            RatGunCurrentLevel += 1;
            RatGunCanLevel = true;
            RatGunMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    public void selectWeaponLavaGun()
    {

        if (LavaGunCurrentLevel == 0)
        {
            LavaGunCurrentLevel += 1;
            LavaGunEquipped = true;
            LavaGunCanLevel = true;
            LavaGunreadyToShoot = true;
            LavaGunLevelMangerNoLimit();
            lavagunicon.SetActive(true);

        }
        else
        {
            LavaGunCurrentLevel += 1;
            LavaGunCanLevel = true;
            LavaGunLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    public void selectWeaponArchers()
    {

        if (ArchersCurrentLevel == 0)
        {
            ArchersCurrentLevel += 1;
            ArchersEquipped = true;
            ArchersCanLevel = true;
            ArchersreadyToShoot = true;
            ArchersMangerNoLimit();
            archersicon.SetActive(true);

        }

        else
        {
            ArchersCurrentLevel += 1;
            ArchersCanLevel = true;
            ArchersMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Spinning blades have no fire cycle; the manager turns blade objects on as the level rises.
    /// </summary>
    public void selectWeaponSpinningBlade()
    {

        if (SpinningBladesCurrentLevel == 0)
        {
            SpinningBladesCurrentLevel += 1;
            SpinningBladesEquipped = true;
            SpinningBladesCanLevel = true;
            SpinningBladeMangerNoLimit();
            spinningbladeicon.SetActive(true);

        }
        
        else
        {
            SpinningBladesCurrentLevel += 1;
            SpinningBladesCanLevel = true;
            SpinningBladeMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    #endregion
    #region SelectUpgrades
    /// <summary>
    /// Same pattern as the weapons; the manager stops the multiplier from appearing after level 10.
    /// </summary>
    public void selectUpgradeExpMultiplier()
    {

        if (expMultiplierCurrentLevel == 0)
        {
            expMultiplierCurrentLevel += 1;
            expMultiplierEquipped = true;
            expMultiplierCanLevel = true;
            ExpMultiplierLevelMangerNoLimit();
            expicon.SetActive(true);

        }
        else
        {
            expMultiplierCurrentLevel += 1;
            expMultiplierCanLevel = true;
            ExpMultiplierLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// The level counter and flags rise as for the others.
    /// </summary>
    public void selectUpgradePortalGun()
    {

        if (PortalGunCurrentLevel == 0)
        {
            PortalGunCurrentLevel += 1;
            PortalGunEquipped = true;
            PortalGunCanLevel = true;
            PortalGunLevelMangerNoLimit();
        }
        else
        {
            PortalGunCurrentLevel += 1;
            PortalGunCanLevel = true;
            PortalGunLevelMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Each pick raises maximum health by 50 and refills health to it.
    /// </summary>
    public void selectUpgradeMaxHealth()
    {

        if (maxHealthCurrentLevel == 0)
        {
            maxHealthCurrentLevel += 1;
            maxHealthEquipped = true;
            maxHealthCanLevel = true;
            MaxHealthMangerNoLimit();
            healthicon.SetActive(true);

        }
        else
        {
            maxHealthCurrentLevel += 1;
            maxHealthCanLevel = true;
            MaxHealthMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }
    /// <summary>
    /// Each pick raises maximum stamina by 50 and refills stamina to it.
    /// </summary>
    public void selectUpgradeMaxStamina()
    {

        if (maxStaminaCurrentLevel == 0)
        {
            maxStaminaCurrentLevel += 1;
            maxStaminaEquipped = true;
            maxStaminaCanLevel = true;
            MaxStaminMangerNoLimit();
            stamicon.SetActive(true);

        }
        else
        {
            maxStaminaCurrentLevel += 1;
            maxStaminaCanLevel = true;
            MaxStaminMangerNoLimit();
        }
        canLevel = false;
        ui.CloseKeypad();
    }

    #endregion
    #region Mangers


    /// <summary>
    /// One step of poison cloud growth per call, only while poisionCanLevel is set. Level 1 sets
    /// base damage; later levels raise it by a percent, then add the shop crit percent on top, so
    /// the crit bonus compounds with every level.
    /// </summary>
    private void PoisionLevelMangerNoLimit() 
    {
        if (poisionCloudCanAppear == true) 
        {
            if (poisionCloudCurrentLevel == 0)
            {
                poisionCloudDmg = 0f;
            }

            if (poisionCanLevel)
            {
                if (poisionCloudCurrentLevel == 1)
                {
                    poisionCloudDmg = 45f;
                    // With critdmgShop 5 the level 1 damage is 45 plus 2.25, giving 47.25.
                    float additionalDmg = percentage(poisionCloudDmg, critdmgShop);
                    poisionCloudDmg += additionalDmg;
                }

                else if (poisionCloudCurrentLevel >= 2)
                {
                    float percentageDmg = 12;
                    // Integer division adds 3.4 percent per full ten levels: levels 2 to 9 grow by
                    // 12 percent, levels 10 to 19 by 15.4 percent.
                    int additionalStep3 = (poisionCloudCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    // Level 2 from 47.25 with crit 5: the 12 percent step gives 52.92, then the
                    // crit step gives about 55.57.
                    poisionCloudDmg += percentage(poisionCloudDmg, percentageDmg);
                    float additionalDmg = percentage(poisionCloudDmg, critdmgShop);
                    poisionCloudDmg += additionalDmg;

                    if (poisionCloudCurrentLevel == 5)
                    {
                        // Damage over time is set only when the cloud reaches level 5.
                        poisionCloudDmgOverTime = 0.3f;
                    }
                    if (poisionCloudCurrentLevel < 10)
                    {
                        // The collider radius grows by 0.2 for levels 2 to 9, 1.6 in total.
                        poisionCloudObj.radius += 0.2f;
                    }
                }
                poisionCanLevel = false;
            }
        }
    }
    /// <summary>
    /// Bullet damage follows the same per-level percent plus crit compounding as the poison cloud,
    /// with a 35 base and 10 percent steps.
    /// </summary>
    private void BulletsLevelMangerNoLimit()
    {
        if (bulletsCanAppear == true) 
        {
            if (bulletsCurrentLevel == 0)
            {
                bulletDmg = 0f;
            }

            if (bulletsCanLevel)
            {
                if (bulletsCurrentLevel == 1)
                {
                    bulletDmg = 35f;
                    float additionalDmg = percentage(bulletDmg, critdmgShop);
                    bulletDmg += additionalDmg;
                }
                else if (bulletsCurrentLevel >= 2)
                {
                    float percentageDmg = 10;
                    int additionalStep3 = (bulletsCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);

                    bulletDmg += percentage(bulletDmg, percentageDmg);
                    float additionalDmg = percentage(bulletDmg, critdmgShop);
                    bulletDmg += additionalDmg;
                    // Projectile speed grows by a flat 2 per level with no cap.
                    bulletSpeed += 2;
                    if (bulletsCurrentLevel < 8)
                    {
                        // The cooldown drops 0.1 seconds for levels 2 to 7, 0.6 seconds in total,
                        // and then stays fixed.
                        timeBetweenShooting -= 0.1f;
                    }
                }
                bulletsCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Flame damage starts at 4 and grows 20 percent per level plus crit; its projectile speed
    /// grows 0.4 per level.
    /// </summary>
    private void FlameThrowerLevelMangerNoLimit()
    {
        if (FlameThrowerCanAppear == true)
        {
            if (FlameThrowerCurrentLevel == 0)
            {
                FlameThrowerDmg = 0f;
            }

            if (FlameThrowerCanLevel)
            {
                if (FlameThrowerCurrentLevel == 1)
                {
                    FlameThrowerDmg = 4f;
                    float additionalDmg = percentage(FlameThrowerDmg, critdmgShop);
                    FlameThrowerDmg += additionalDmg;
                }
                else if (FlameThrowerCurrentLevel >= 2)
                {
                    float percentageDmg = 20;
                    int additionalStep3 = (FlameThrowerCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    FlameThrowerDmg += percentage(FlameThrowerDmg, percentageDmg);
                    FlameThrowerSpeed += 0.4f;
                    float additionalDmg = percentage(FlameThrowerDmg, critdmgShop);
                    FlameThrowerDmg += additionalDmg;
                   

                }
                // Levels 4 and 10 replace the fire interval and spread outright rather than
                // stepping them.
                if (FlameThrowerCurrentLevel == 4)
                {
                    FlameThrowertimeBetweenShooting = 0.02f;
                    FlameThrowerspread = 0.4f;
                }
                // A zero interval still goes through Invoke, so the flame fires again on a later
                // frame rather than several times in one.
                if (FlameThrowerCurrentLevel == 10)
                {
                    FlameThrowertimeBetweenShooting = 0f;
                    FlameThrowerspread = 0.6f;
                }
                FlameThrowerCanLevel = false;
            }
        }
    }
    /// <summary>
    /// The ray gun's direct and splash damage both grow by the same percent per level, each
    /// followed by its own crit step.
    /// </summary>
    private void RayGunLevelMangerNoLimit()
    {
        if (RayGunCanAppear == true)
        {
            if (RayGunCurrentLevel == 0)
            {
                RayGunDmg = 0f;
            }

            if (RayGunCanLevel)
            {
                if (RayGunCurrentLevel == 1)
                {
                    RayGunDmg = 30f;
                    RayGunSplashDmg = 5f;
                    float additionalDmg = percentage(RayGunDmg, critdmgShop);
                    RayGunDmg += additionalDmg; 
                    float additionalDmg2 = percentage(RayGunSplashDmg, critdmgShop);
                    RayGunSplashDmg += additionalDmg2;
                }
                else if (RayGunCurrentLevel >= 2)
                {
                    float percentageDmg = 20;
                    int additionalStep3 = (RayGunCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    RayGunDmg += percentage(RayGunDmg, percentageDmg);
                    RayGunSplashDmg += percentage(RayGunSplashDmg, percentageDmg);
                    float additionalDmg = percentage(RayGunDmg, critdmgShop);
                    RayGunDmg += additionalDmg; 
                    float additionalDmg2 = percentage(RayGunSplashDmg, critdmgShop);
                    RayGunSplashDmg += additionalDmg2;
                }
                // The splash value stored in playerdamageSplash drops at levels 2, 5 and 7 and
                // reaches 0 at level 7.
                if (RayGunCurrentLevel == 2)
                {
                    playerdamageSplash = 3f;
                }
                else if (RayGunCurrentLevel == 5)
                {
                    playerdamageSplash = 1f;
                }
                else if (RayGunCurrentLevel == 7)
                {
                    playerdamageSplash = 0f;
                    // Each level is reached once, so the companion object is spawned a single time
                    // at the player's position.
                    Instantiate(alienBoi, transform.position, Quaternion.identity);
                }

                RayGunCanLevel = false;
            }
        }
    }
    /// <summary>
    /// Electric launcher damage grows 20 percent per level plus crit; levels 6 to 9 shorten the
    /// random cloud interval.
    /// </summary>
    private void ElectricLuncherLevelMangerNoLimit()
    {
        if (ElectricLuncherCanAppear == true)
        {
            if (ElectricLuncherCurrentLevel == 0)
            {
                ElectricLuncherDmg = 0f;
            }

            if (ElectricLuncherCanLevel)
            {
                if (ElectricLuncherCurrentLevel == 1)
                {
                    ElectricLuncherDmg = 3f;
                    float additionalDmg = percentage(ElectricLuncherDmg, critdmgShop);
                    ElectricLuncherDmg += additionalDmg;
                }
                else if (ElectricLuncherCurrentLevel >= 2)
                {
                    float percentageDmg = 20;
                    int additionalStep3 = (ElectricLuncherCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    ElectricLuncherDmg += percentage(ElectricLuncherDmg, percentageDmg);
                    float additionalDmg = percentage(ElectricLuncherDmg, critdmgShop);
                    ElectricLuncherDmg += additionalDmg;

                    // Intervals step from the default down to 3, 2, 1.5 and 1 seconds; the running
                    // countdown picks up the new value after its current cycle ends.
                    if(ElectricLuncherCurrentLevel == 6)
                    {                       
                        randomCloudSpawnInterval = 3;                       
                    }
                    if (ElectricLuncherCurrentLevel == 7)
                    {
                        randomCloudSpawnInterval = 2;
                    }
                    if (ElectricLuncherCurrentLevel == 8)
                    {
                        randomCloudSpawnInterval = 1.5f;
                    }
                    if (ElectricLuncherCurrentLevel == 9)
                    {
                        randomCloudSpawnInterval = 1f;
                    }
                }
                ElectricLuncherCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Level 1 sets all boomerang stats from fixed values, replacing the field defaults; later
    /// levels grow each one by its own percent.
    /// </summary>
    private void BoomerangNoLimit()
    {
        if (BoomerangCanAppear == true)
        {
            if (BoomerangCurrentLevel == 0)
            {
                BoomerangDmg = 0f;
            }

            if (BoomerangCanLevel)
            {
                if (BoomerangCurrentLevel == 1)
                {
                    BoomerangDmg = 45;
                    BoomerangThrowSpeed = 15;
                    BoomerangReturnSpeed = 10;
                    BoomerangMaxDistance = 10;
                    BoomerangtimeBetweenShooting = 3;
                    float additionalDmg = percentage(BoomerangDmg, critdmgShop);
                    BoomerangDmg += additionalDmg;
                }
                else if (BoomerangCurrentLevel >= 2)
                {
                    float percentageDmg = 7;
                    int additionalStep3 = (BoomerangCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    BoomerangDmg += percentage(BoomerangDmg, percentageDmg);
                    // Throw and return speeds compound by 2 and 3 percent per level: a throw speed
                    // of 15 becomes 15.3 at level 2.
                    BoomerangThrowSpeed += percentage(BoomerangThrowSpeed, 2);
                    BoomerangReturnSpeed += percentage(BoomerangReturnSpeed, 3);
                    // The cooldown shrinks 3 percent of its current value per level, so 3 seconds
                    // becomes 2.91, then about 2.82, and never reaches zero.
                    BoomerangtimeBetweenShooting -= percentage(BoomerangtimeBetweenShooting, 3);
                    float additionalDmg = percentage(BoomerangDmg, critdmgShop);
                    BoomerangDmg += additionalDmg;
                    // Range grows 1 percent per level for levels 2 to 11 only.
                    if (BoomerangCurrentLevel < 12)
                    {
                        BoomerangMaxDistance += percentage(BoomerangMaxDistance, 1);
                    }

                }
                BoomerangCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Rail gun damage starts at 75 and grows 7 percent per level plus crit; its cooldown changes
    /// only at levels 3, 7 and 10.
    /// </summary>
    private void RailGunNoLimit()
    {
        if (RailGunCanAppear == true)
        {
            if (RailGunCurrentLevel == 0)
            {
                RailGunrDmg = 0f;
            }

            if (RailGunCanLevel)
            {
                if (RailGunCurrentLevel == 1)
                {
                    RailGunrDmg = 75;
                    float additionalDmg = percentage(RailGunrDmg, critdmgShop);
                    RailGunrDmg += additionalDmg;
                }
                else if (RailGunCurrentLevel >= 2)
                {
                    float percentageDmg = 7;
                    int additionalStep3 = (RailGunCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    RailGunrDmg += percentage(RailGunrDmg, percentageDmg);
                    float additionalDmg = percentage(RailGunrDmg, critdmgShop);
                    RailGunrDmg += additionalDmg;

                    if (RailGunCurrentLevel == 3)
                    {
                        RailGuntimeBetweenShooting = 4.5f;
                    }
                    if (RailGunCurrentLevel == 7)
                    {
                        RailGuntimeBetweenShooting = 4f;
                    }
                    if (RailGunCurrentLevel == 10)
                    {
                        RailGuntimeBetweenShooting = 3f;
                    }
                }

                RailGunCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Level 1 sets the lava damage, splash lifetime, damage-over-time value and splash radius;
    /// later levels adjust them.
    /// </summary>
    private void LavaGunLevelMangerNoLimit()
    {
        if (LavaGunCanAppear == true)
        {
            if (LavaGunCurrentLevel == 0)
            {
                LavaGuntDmg = 0f;
            }

            if (LavaGunCanLevel)
            {
                if (LavaGunCurrentLevel == 1)
                {
                    LavaGuntDmg = 3;
                    LavaSplashLifeTime = 2.5f;
                    LavaGunDmgOverTime = 0.2f;
                    LavaSplashRadius = new Vector3(2f, 2f, 2f);
                    float additionalDmg = percentage(LavaGuntDmg, critdmgShop);
                    LavaGuntDmg += additionalDmg;
                    
                }
                else if (LavaGunCurrentLevel >= 2)
                {
                    float percentageDmg = 20;
                    int additionalStep3 = (LavaGunCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    LavaGuntDmg += percentage(LavaGuntDmg, percentageDmg);
                    // Splash lifetime compounds 8 percent per level: 2.5 seconds becomes 2.7 at
                    // level 2.
                    LavaSplashLifeTime += (percentage(LavaSplashLifeTime, 8));
                    float additionalDmg = percentage(LavaGuntDmg, critdmgShop);
                    LavaGuntDmg += additionalDmg;
                    // The splash radius only grows from level 11 on, by 0.2 per axis each level.
                    if (LavaGunCurrentLevel > 10)
                    {
                        LavaSplashRadius += new Vector3(0.2f, 0.2f, 0.2f);
                    }
                    // The damage-over-time value falls 0.01 per level for levels 2 to 9, from 0.2
                    // to 0.12.
                    if (LavaGunCurrentLevel < 10)
                    {
                        LavaGunDmgOverTime -= 0.01f;
                    }
                }

                LavaGunCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Archer damage starts at 25 and grows 20 percent per level plus crit; level 5 sets the shot
    /// interval to 0.7 seconds.
    /// </summary>
    private void ArchersMangerNoLimit()
    {
        if (ArchersCanAppear == true)
        {
            if (ArchersCurrentLevel == 0)
            {
                ArchersDmg = 0f;
            }

            if (ArchersCanLevel)
            {
                if (ArchersCurrentLevel == 1)
                {
                    ArchersDmg = 25;
                    float additionalDmg = percentage(ArchersDmg, critdmgShop);
                    ArchersDmg += additionalDmg;
                }
                else if (ArchersCurrentLevel >= 2)
                {
                    float percentageDmg = 20;
                    int additionalStep3 = (ArchersCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    ArchersDmg += percentage(ArchersDmg, percentageDmg);
                    float additionalDmg = percentage(ArchersDmg, critdmgShop);
                    ArchersDmg += additionalDmg;

                    if (ArchersCurrentLevel == 5)
                    {
                        ArcherstimeBetweenShooting = 0.7f;
                    }

                }

                ArchersCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Level 1 turns on the first blade; from level 2 on, the active blade count is recomputed and
    /// every active blade gets an evenly spaced starting angle.
    /// </summary>
    private void SpinningBladeMangerNoLimit()
    {
        if (SpinningBladesCanAppear == true)
        {
            if (SpinningBladesCurrentLevel == 0)
            {
                SpinningBladesDmg = 0f;
            }

            if (SpinningBladesCanLevel)
            {
                if (SpinningBladesCurrentLevel == 1)
                {              
                    SpinningBladesDmg = 25;
                    blade1.SetActive(true);
                    float additionalDmg = percentage(SpinningBladesDmg, critdmgShop);
                    SpinningBladesDmg += additionalDmg;
                }
                else if (SpinningBladesCurrentLevel >= 2)
                {
                    // Blade count by level: 2 at levels 2 and 3, 3 at levels 4 and 5, 4 from level
                    // 6.
                    GameObject[] blades = new GameObject[] { blade1, blade2, blade3, blade4 };
                    int amountOfActiveBlades = 0;
                    if (SpinningBladesCurrentLevel >= 1) amountOfActiveBlades = 1;
                    if (SpinningBladesCurrentLevel >= 2) amountOfActiveBlades = 2;
                    if (SpinningBladesCurrentLevel >= 4) amountOfActiveBlades = 3;
                    if (SpinningBladesCurrentLevel >= 6) amountOfActiveBlades = 4;

                    for (int i = 0; i < amountOfActiveBlades; i++)
                    {
                        blades[i].SetActive(true);
                        // Angles split the circle evenly: with 3 blades they start at 0, 120 and
                        // 240 degrees.
                        float staggeredAngle = (360f / amountOfActiveBlades) * i;
                        blades[i].GetComponent<SpinningBlade>().SetStartingAngle(staggeredAngle);
                    }
                    float percentageDmg = 5;
                    int additionalStep3 = (SpinningBladesCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    SpinningBladesDmg += percentage(SpinningBladesDmg, percentageDmg);
                    float additionalDmg = percentage(SpinningBladesDmg, critdmgShop);
                    SpinningBladesDmg += additionalDmg;
                    // Level 10 widens the pulse distances that the blades move between.
                    if(SpinningBladesCurrentLevel == 10)
                    {
                        SpinningBladesCloseDist = 2f;
                        SpinningBladesFarDist = 7f;
                        SpinningBladesPulseSpeed = 2f;
                    }
                }

                SpinningBladesCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Homing missile damage grows 10 percent per level plus crit; its turn rate grows 10 percent
    /// and speed 5 percent per level, compounding.
    /// </summary>
    private void HommingMissleNoLimit()
    {
        if (HommingMissileCanAppear == true)
        {
            if (HommingMissileCurrentLevel == 0)
            {
                HommingMissileDmg = 0f;
            }

            if (HommingMissileCanLevel)
            {
                if (HommingMissileCurrentLevel == 1)
                {
                    HommingMissileDmg = 25f;
                    HommingMissileDmgSplash = 10f;
                    float additionalDmg = percentage(HommingMissileDmg, critdmgShop);
                    HommingMissileDmg += additionalDmg;
                    float additionalDmg2 = percentage(HommingMissileDmgSplash, critdmgShop);
                    HommingMissileDmgSplash += additionalDmg2;
                }
                else if (HommingMissileCurrentLevel >= 2)
                {
                    float percentageDmg = 10;
                    int additionalStep3 = (HommingMissileCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    HommingMissileDmg += percentage(HommingMissileDmg, percentageDmg);
                    float additionalDmg = percentage(HommingMissileDmg, critdmgShop);
                    HommingMissileDmg += additionalDmg;
                    HommingMissileRotateSpeed += percentage(HommingMissileRotateSpeed, 10);
                    HommingMissileSpeed += percentage(HommingMissileSpeed, 5);
                    // Splash damage stays at its level 1 value until level 10, then grows 10
                    // percent plus crit each level.
                    if (HommingMissileCurrentLevel > 9)
                    {
                        HommingMissileDmgSplash += percentage(HommingMissileDmgSplash, 10);
                        float additionalDmg2 = percentage(HommingMissileDmgSplash, critdmgShop);
                        HommingMissileDmgSplash += additionalDmg2;
                    }


                }

                HommingMissileCanLevel = false;

            }
        }

    }
    /// <summary>
    /// After level 1 only the firework's splash damage grows; its direct damage stays at the level
    /// 1 value.
    /// </summary>
    private void FireworkGunNoLimit()
    {
        if (FireworkGunCanAppear == true)
        {
            if (FireworkGunCurrentLevel == 0)
            {
                FireworkGunDmg = 0f;
                FireworkGunSplashDmg = 0f;
            }

            if (FireworkGunCanLevel)
            {
                if (FireworkGunCurrentLevel == 1)
                {
                    FireworkGunDmg = 3f;
                    FireworkGunSplashDmg = 15f;
                    float additionalDmg = percentage(FireworkGunDmg, critdmgShop);
                    FireworkGunDmg += additionalDmg;
                    float additionalDmg2 = percentage(FireworkGunSplashDmg, critdmgShop);
                    FireworkGunSplashDmg += additionalDmg2;
                }
                else if (FireworkGunCurrentLevel >=2 )
                { 
                    float percentageDmg = 20;
                    int additionalStep3 = (FireworkGunCurrentLevel / 10);
                    percentageDmg += (additionalStep3 * 3.4f);
                    // Splash damage compounds 20 percent per level plus crit: 15.75 with crit 5 at
                    // level 1 becomes about 19.85 at level 2.
                    FireworkGunSplashDmg += percentage(FireworkGunSplashDmg, percentageDmg);
                    float additionalDmg = percentage(FireworkGunSplashDmg, critdmgShop);
                    FireworkGunSplashDmg += additionalDmg;
                }

                FireworkGunCanLevel = false;

            }
        }
    }
    /// <summary>
    /// Level 1 sets the spray's damage-over-time value and transition time; later levels shorten
    /// the transition by 0.2 and widen the spray.
    /// </summary>
    private void RatGunMangerNoLimit() 
    {
        if(RatGunCanAppear == true)
        {
            if(RatGunCanLevel == true)
            {
                if(RatGunCurrentLevel == 1)
                {
                    ratgunDmgOverTime = 1.5f;
                    ratTransitiontime = 5;

                }
                else if(RatGunCurrentLevel >= 2)
                {
                    ratTransitiontime -= 0.2f;
                    // The spray collider object grows 0.1 in x and z and 0.05 in y per level.
                    ratSprayObj.transform.localScale += new Vector3(0.1f, 0.05f, 0.1f);
                    // The damage-over-time value is replaced at levels 3, 5 and 10 rather than
                    // stepped.
                    if (RatGunCurrentLevel == 3)
                    {
                        ratgunDmgOverTime = 1.3f;
                    }
                    if(RatGunCurrentLevel == 5)
                    {
                        ratgunDmgOverTime = 1f;
                    }
                    if (RatGunCurrentLevel == 10)
                    {
                        ratgunDmgOverTime = 0.8f;
                    }
                }

        
              RatGunCanLevel = false;
            }
        }
    }
    /// <summary>
    /// Level 1 sets a multiplier of 0.5, so experience pickups give 1.5 times their value before
    /// the shop bonus.
    /// </summary>
    private void ExpMultiplierLevelMangerNoLimit()
    {
        if (expMultiplierCanAppear == true)
        {
            if (expMultiplierCurrentLevel == 0)
            {
                expMultiplierFloat = 0f;
            }

            if (expMultiplierCanLevel)
            {
                if (expMultiplierCurrentLevel == 1)
                {
                    expMultiplierFloat = 0.5f;
                }
                else if (expMultiplierCurrentLevel >= 2)
                {
                    // The growth percent itself rises 5 per level before being applied; starting
                    // from 0, level 2 raises 0.5 by 5 percent to 0.525 and level 3 by 10 percent
                    // to 0.5775.
                    increasePercentage += 5f;
                    expMultiplierFloat += percentage(expMultiplierFloat, increasePercentage);
                }
                // Clearing CanAppear at level 10 stops this manager from applying any further
                // steps.
                if (expMultiplierCurrentLevel == 10)
                {
                    expMultiplierCanAppear = false;
                }

                expMultiplierCanLevel = false;

            }
        }
    }

    private void PortalGunLevelMangerNoLimit()
    {
     
    }
    /// <summary>
    /// Runs on every pick with no level or flag check, so each pick adds 50 to the maximum and
    /// refills health.
    /// </summary>
    private void MaxHealthMangerNoLimit()
    {

        maxHealth += 50f;
        health = maxHealth;

    }
    private void MaxStaminMangerNoLimit()
    {

        maxStamina += 50f;
        stamina = maxStamina;

    }
    #endregion

    #region Shoot_Bullets
    /// <summary>
    /// Bullets fire whenever ready; there is no button check for this weapon.
    /// </summary>
    private void MyInput() 
    {
        if (readyToShoot)
        {
            Shoot();
        }

    }
    private void MyInputFlameThrower()
    {
        if (FlameThrowerreadyToShoot)
        {
            FlameThrowerShoot();
        }

    }
    private void MyInputRayGun()
    {
        // The mouse button state is stored, but firing depends only on the ready flag.
        RayGunshooting = Input.GetKey(KeyCode.Mouse0);

        if (RayGunreadyToShoot)
        {
            RayGunShoot();
        }

    }
    private void MyInputRailGun()
    {
        if (RailGunreadyToShoot)
        {
            RailGunShoot();
        }

    }
    /// <summary>
    /// Besides firing, this counts down the random cloud timer once the launcher is above level 5.
    /// </summary>
    private void MyInputElectricLuncher()
    {
        ElectricLunchershooting = Input.GetKey(KeyCode.Mouse0);
        if (ElectricLuncherCurrentLevel > 5)
        {
            // Time.deltaTime makes the countdown run in seconds; when it reaches 0 a cloud spawns
            // and the timer resets to the current interval.
            randomCloudSpawnTimer -= Time.deltaTime;
            if (randomCloudSpawnTimer <= 0f)
            {
                SpawnElectricCloud();
                randomCloudSpawnTimer = randomCloudSpawnInterval;
            }
        }


        if (ElectricLuncherreadyToShoot)
        {
            ElectricLuncherShoot();
        }

    }
    /// <summary>
    /// Places a cloud at a random direction from the player, between 5 units and
    /// randomCloudSpawnRadius away.
    /// </summary>
    private void SpawnElectricCloud()
    {
        Vector2 randomOffset = UnityEngine.Random.insideUnitCircle.normalized *UnityEngine.Random.Range(5f, randomCloudSpawnRadius);
        Vector2 spawnPosition = (Vector2)transform.position + randomOffset;
        Instantiate(ElectricLuncherProjectile2, spawnPosition, Quaternion.identity);
    }
    private void MyInputBoomerang()
    {
        if (BoomerangreadyToShoot)
        {
            ThrowBoomerang();
        }
    }
    private void MyInputLavaGun()
    {
        if (LavaGunreadyToShoot)
        {
            LavaGunShoot();
        }
    }
    private void MyInputArchers()
    {
        if (ArchersreadyToShoot)
        {
            ArchersShoot();
        }
    }
    private void MyInputHommingMissle()
    {
        if (HommingMissilereadyToShoot)
        {
            HommingMissileShoot();
        }
    }
    private void MyInputFireworkGun()
    {
        if (FireworkGunrreadyToShoot)
        {
            FireworkGunShoot();
        }
    }
    /// <summary>
    /// Fires one bullet from the first firepoint with random spread, then schedules ResetShot;
    /// levels 3 and 6 add delayed follow-up shots from the other firepoints.
    /// </summary>
    private void Shoot()
    {

        readyToShoot = false;

        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-spread, spread);
        float spreadY = UnityEngine.Random.Range(-spread, spread);
        
        // Spread is added to the unit forward direction without normalising, so the impulse size
        // varies a little as well as the direction.
        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;
       
        GameObject bu = Instantiate(bulletProjectile, firepoint1.position, firepoint1.rotation);
        // An impulse sets the bullet's speed in a single push; bulletSpeed is that speed along the
        // aim.
        bu.GetComponent<Rigidbody2D>().AddForce(dir * bulletSpeed, ForceMode2D.Impulse);
        Destroy(bu, bulletLifeTime);
        // Invoke by method name: renaming ResetShot without updating this string would leave the
        // weapon stuck.
        Invoke("ResetShot", timeBetweenShooting);
        // The follow-up shots do not have their own cooldown; they ride on this call, so each
        // volley is one to three bullets.
        if (bulletsCurrentLevel >= 3)
        {
            StartCoroutine(secondBulletShot());
        }
        if(bulletsCurrentLevel >= 6)
        {
            StartCoroutine(thirdBulletShot());
        }


    }
    /// <summary>
    /// Spread is drawn before the wait, but the firepoint direction is read after it, so the shot
    /// follows any aim change during the 0.05 seconds.
    /// </summary>
    private IEnumerator secondBulletShot()
    {
        float spreadX = UnityEngine.Random.Range(-spread, spread);
        float spreadY = UnityEngine.Random.Range(-spread, spread);
        Vector2 direction = new Vector2(spreadX, spreadY);
        // Wait for a moment before shooting the second bullet
        yield return new WaitForSeconds(0.05f);


        Vector2 dir = firepoint2.up;
        dir += direction;

        GameObject bu = Instantiate(bulletProjectile, firepoint2.position, firepoint2.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * bulletSpeed, ForceMode2D.Impulse);
        Destroy(bu, bulletLifeTime);
    }
    /// <summary>
    /// Same as the second shot with a 0.1 second delay and the third firepoint.
    /// </summary>
    private IEnumerator thirdBulletShot()
    {
        float spreadX = UnityEngine.Random.Range(-spread, spread);
        float spreadY = UnityEngine.Random.Range(-spread, spread);
        Vector2 direction = new Vector2(spreadX, spreadY);

        // Wait a bit more before the third bullet
        yield return new WaitForSeconds(0.1f);

        Vector2 dir = firepoint3.up;
        dir += direction;

        GameObject bu = Instantiate(bulletProjectile, firepoint3.position, firepoint3.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * bulletSpeed, ForceMode2D.Impulse);
        Destroy(bu, bulletLifeTime);
    }

    /// <summary>
    /// Same single-shot pattern as bullets, with the flame's own spread, speed, lifetime and
    /// interval.
    /// </summary>
    private void FlameThrowerShoot ()
    {
        FlameThrowerreadyToShoot = false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-FlameThrowerspread, FlameThrowerspread);
        float spreadY = UnityEngine.Random.Range(-FlameThrowerspread, FlameThrowerspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(FlameThrowerProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * FlameThrowerSpeed, ForceMode2D.Impulse);
        Destroy(bu, FlameThrowerbulletLifeTime);
        Invoke("ResetShotFlameThrower", FlameThrowertimeBetweenShooting);
    }

    /// <summary>
    /// Same single-shot pattern with the ray gun's values.
    /// </summary>
    private void RayGunShoot() 
    {
        RayGunreadyToShoot= false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-RayGunspread, RayGunspread);
        float spreadY = UnityEngine.Random.Range(-RayGunspread, RayGunspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(RayGunProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * RayGunSpeed, ForceMode2D.Impulse);
        Destroy(bu, RayGunbulletLifeTime);
        Invoke("ResetShotRayGun", RayGuntimeBetweenShooting);
    }

    /// <summary>
    /// Same single-shot pattern with the launcher's values; the random clouds are handled
    /// separately in MyInputElectricLuncher.
    /// </summary>
    private void ElectricLuncherShoot()
    {
        ElectricLuncherreadyToShoot = false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-ElectricLuncherspread, ElectricLuncherspread);
        float spreadY = UnityEngine.Random.Range(-ElectricLuncherspread, ElectricLuncherspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(ElectricLuncherProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * ElectricLuncherSpeed, ForceMode2D.Impulse);
        Destroy(bu, ElectricLuncherbulletLifeTime);
        Invoke("ResetShotElectricLuncher", ElectricLunchertimeBetweenShooting);
    }

    /// <summary>
    /// Same single-shot pattern with the rail gun's values.
    /// </summary>
    private void RailGunShoot()
    {
        RailGunreadyToShoot = false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-RailGunspread, RailGunspread);
        float spreadY = UnityEngine.Random.Range(-RailGunspread, RailGunspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(RailGunLuncherProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * RailGunSpeed, ForceMode2D.Impulse);
        Destroy(bu, RailGunbulletLifeTime);
        Invoke("ResetShotRailGun", RailGuntimeBetweenShooting);
    }

    /// <summary>
    /// Spawns the missile along the first firepoint without adding any force here, then schedules
    /// its reset.
    /// </summary>
    private void HommingMissileShoot() 
    {
        HommingMissilereadyToShoot = false;
      
        GameObject bu = Instantiate(HommingMissilerProjectile, firepoint1.position, firepoint1.rotation);
        Destroy(bu, HommingMissilebulletLifeTime);
        Invoke("ResetShotHommingMissile", HommingMissiletimeBetweenShooting);
    }

    /// <summary>
    /// Same single-shot pattern with the firework's values.
    /// </summary>
    private void FireworkGunShoot()
    {
        FireworkGunrreadyToShoot = false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-FireworkGunspread, FireworkGunspread);
        float spreadY = UnityEngine.Random.Range(-FireworkGunspread, FireworkGunspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(FireworkGunProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * FireworkGunSpeed, ForceMode2D.Impulse);
        Destroy(bu, FireworkGunbulletLifeTime);
        Invoke("ResetShotFireworkGun", FireworkGuntimeBetweenShooting);
    }

    /// <summary>
    /// Same single-shot pattern with the lava gun's values.
    /// </summary>
    private void LavaGunShoot()
    {
        LavaGunreadyToShoot = false;
        // Bullet movement logic
        float spreadX = UnityEngine.Random.Range(-LavaGunspread, LavaGunspread);
        float spreadY = UnityEngine.Random.Range(-LavaGunspread, LavaGunspread);

        Vector2 directionAndSpread = new Vector2(spreadX, spreadY);
        Vector2 dir = firepoint1.up;
        dir += directionAndSpread;

        GameObject bu = Instantiate(LavaGunProjectile, firepoint1.position, firepoint1.rotation);
        bu.GetComponent<Rigidbody2D>().AddForce(dir * LavaGunSpeed, ForceMode2D.Impulse);
        Destroy(bu, LavaGunLifeTime);
        Invoke("ResetShotLavaGun", LavaGuntimeBetweenShooting);
    }
    /// <summary>
    /// Fires one arrow from each active archer position, all sharing one spread offset.
    /// </summary>
    private void ArchersShoot()
    {
        ArchersreadyToShoot = false;
        float spreadX = UnityEngine.Random.Range(-Archersspread, Archersspread);
        float spreadY = UnityEngine.Random.Range(-Archersspread, Archersspread);

        Vector2 spreadVector = new Vector2(spreadX, spreadY);

        // Shoot from ArcherPos1
        Vector2 dir1 = ArcherPos1.up + (Vector3)spreadVector;
        // Positions 1 and 4 always fire; position 2 joins above level 2 and position 3 above level
        // 3, so the volley grows from 2 to 4 arrows.
        GameObject bu1 = Instantiate(ArchersProjectile, ArcherPos1.position, ArcherPos1.rotation);
        bu1.GetComponent<Rigidbody2D>().AddForce(dir1 * ArchersSpeed, ForceMode2D.Impulse);
        Destroy(bu1, ArchersLifeTime);

        if (ArchersCurrentLevel > 2)
        {
            // Shoot from ArcherPos2
            Vector2 dir2 = ArcherPos2.up + (Vector3)spreadVector;
            GameObject bu2 = Instantiate(ArchersProjectile, ArcherPos2.position, ArcherPos2.rotation);
            bu2.GetComponent<Rigidbody2D>().AddForce(dir2 * ArchersSpeed, ForceMode2D.Impulse);
            Destroy(bu2, ArchersLifeTime);
        }
        if (ArchersCurrentLevel > 3)
        {
            // Shoot from ArcherPos3
            Vector2 dir3 = ArcherPos3.up + (Vector3)spreadVector;
            GameObject bu3 = Instantiate(ArchersProjectile, ArcherPos3.position, ArcherPos3.rotation);
            bu3.GetComponent<Rigidbody2D>().AddForce(dir3 * ArchersSpeed, ForceMode2D.Impulse);
            Destroy(bu3, ArchersLifeTime);
        }

        // Shoot from ArcherPos4
        Vector2 dir4 = ArcherPos4.up + (Vector3)spreadVector;
        GameObject bu4 = Instantiate(ArchersProjectile, ArcherPos4.position, ArcherPos4.rotation);
        bu4.GetComponent<Rigidbody2D>().AddForce(dir4 * ArchersSpeed, ForceMode2D.Impulse);
        Destroy(bu4, ArchersLifeTime);

        

        Invoke("ResetShotArchers", ArcherstimeBetweenShooting);
    }

    /// <summary>
    /// Throws toward the mouse from the player's position, then schedules the reset after the
    /// boomerang cooldown.
    /// </summary>
    private void ThrowBoomerang()
    {
        BoomerangreadyToShoot = false;
        Vector2 direction = GetThrowDirection();
        Boomerang boom =  Instantiate(boomerangPrefab, rb.transform.position, Quaternion.identity).GetComponent<Boomerang>();
        boom.Throw(direction);
        // Above level 6 a second boomerang is thrown in the exact opposite direction.
        if (BoomerangCurrentLevel > 6)
        {
            Boomerang boom2 = Instantiate(boomerangPrefab, rb.transform.position, Quaternion.identity).GetComponent<Boomerang>();
            boom2.Throw(-direction); 
        }
        Invoke("ResetShotBoomerang", BoomerangtimeBetweenShooting);
    }

    /// <summary>
    /// Direction from the player to the mouse's world point, normalised to unit length.
    /// </summary>
    Vector2 GetThrowDirection()
    {
        return (-rb.transform.position + Camera.main.ScreenToWorldPoint(Input.mousePosition)).normalized;
    }
    /// <summary>
    /// These are called only through Invoke by name after each weapon's interval; setting the flag
    /// lets the next Update fire again.
    /// </summary>
    public void ResetShot()
    {
        readyToShoot = true;
    }
    public void ResetShotFlameThrower()
    {
        FlameThrowerreadyToShoot = true;
    }
    public void ResetShotRayGun()
    {
        RayGunreadyToShoot = true;
    }
    public void ResetShotElectricLuncher()
    {
        ElectricLuncherreadyToShoot = true;
    }
    public void ResetShotRailGun()
    {
        RailGunreadyToShoot = true;
    }

    public void ResetShotHommingMissile()
    {
        HommingMissilereadyToShoot = true;
    }

    public void ResetShotFireworkGun()
    {
        FireworkGunrreadyToShoot = true;
    }
    public void ResetShotBoomerang()
    {
        BoomerangreadyToShoot = true;
    }
    public void ResetShotLavaGun()
    {
        LavaGunreadyToShoot = true;
    }
    public void ResetShotArchers()
    {
        ArchersreadyToShoot = true;
    }
    #endregion
    #region Collison
    /// <summary>
    /// Zombie contact deals 1 damage on every physics step the contact lasts, but not while the
    /// upgrade menu is open.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
        {
            if (collision.gameObject.CompareTag("ZOMBIE1"))
            {
                if(canLevel == false)
                {
                    takedamage(1);
   
                }
            }
            // A spook is hidden and starts the jumpscare only when no jumpscare is already
            // running.
            if (collision.gameObject.CompareTag("SPOOK"))
            {
                if (!jumpSPOnce)
                {
                    collision.gameObject.SetActive(false);
                    JumpScare();
                }
            }
        }
    #endregion

    /// <summary>
    /// Starts the return-to-menu countdown, marks the death as handled, counts it for this session
    /// and saves. The death counter must rise before SaveAllPlayerDataFIFI so the saved total
    /// includes this death.
    /// </summary>
    [Obsolete]
    #region Deaths
    public void PlayerDead()
    {
        StartCoroutine(endGame());
        dieOnce = true;
        playerDeathsinSession++;
        SaveAllPlayerDataFIFI();
        SaveSystem.SaveGame(cubeKillCounter,playerDeaths,totalLifeTimeLevel,totalHealthPacksPicked,totalHealthNodesPicked,totalExpPacksPicked,totalExpNodesPicked ,totalTimeSurvivedHours,totalTimeSurvivedMinutes, totalTimeSurvivedSeconds,playerTotalDistanceTraveled,playerSetID,coins,jumpEncouter);
    }

    /// <summary>
    /// Adds regen per second while below maximum; there is no clamp, so stamina can end a frame
    /// slightly above maxStamina.
    /// </summary>
    public void staminaRegenerate() 
    {

        if (stamina < maxStamina)
        {
            stamina += staminaRegen * Time.deltaTime;
        }

    }
    
    #endregion

    /// <summary>
    /// Hides all four blades.
    /// </summary>
    public void resetBlades()
    {
        blade1.SetActive(false);
        blade2.SetActive(false);
        blade3.SetActive(false);
        blade4.SetActive(false);


    }
    #region EXP/HEALTH/COIN/fastwalk
    /// <summary>
    /// The gain is the pickup value times one plus the multiplier, then the shop percent on top. A
    /// value of 10 with multiplier 0.5 and shop 10 percent gives 15 plus 1.5, so 16.5.
    /// </summary>
    public void addExp(float t_exp)
    {

        expNodesPickedInSession += 1;
        // The shop bonus is computed on the multiplied amount.
        float extraExp = percentage((t_exp + (t_exp * expMultiplierFloat)),extraExpShop);
        currentExp += (t_exp + (t_exp * expMultiplierFloat)) + extraExp;
        // The session pack total counts raw pickup values, not the boosted gain.
        expPacksPickedInSession += t_exp;


    }
    /// <summary>
    /// The double-gold shop adds a flat 1 per pickup, so 5 coins become 6 rather than 10.
    /// </summary>
    public void addCoin(int t_coin)
    {
        source.PlayOneShot(golcoinClip);
        coinsInSession += t_coin;
        coinsInSession += doublegoldShop;
    }
    /// <summary>
    /// Armour takes the whole hit while it is nonzero; health only drops once armour is exactly 0.
    /// </summary>
    public void takedamage(int t_damage) 
    {
        if (armour != 0)
        {
            armour -= t_damage;
        }
        else
        {
            health -= t_damage;
        }

        // Damage is applied on every call, but the sound and particle play at most once per
        // hurtCooldown.
        if (Time.time - lastHurtTime >= hurtCooldown)
        {
            lastHurtTime = Time.time;

            if (source != null)
            {
                source.PlayOneShot(hurtClip);
            }

            if (hurtParticlePrefab != null)
            {
                Instantiate(hurtParticlePrefab, transform.position, Quaternion.identity);
            }

        }
    }
    public void addHealth(int t_health) 
    {
        // The add is clamped. 95 + 20 with a max of 100 gives 100.
        if (health < maxHealth)
        {
            health = Mathf.Min(health + t_health, maxHealth);
            // The counter records the requested amount, not the clamped gain: 95 plus 20 to a max
            // of 100 still adds 20.
            healthPacksPickedInSession += t_health;
            healthNodesPickedInSession ++;
        }
        else if(health >= maxHealth) 
        {
            health = maxHealth;
            healthNodesPickedInSession ++;
        }
    }
    /// <summary>
    /// Public entry so a pickup can start the coroutine on this component.
    /// </summary>
    public void FastWalkingStart()
    {
        StartCoroutine(startFastWalking());
    }
    /// <summary>
    /// Holds the fast speed for 20 seconds. A second pickup starts another coroutine, and only the
    /// latest one restores walking speed when it finishes.
    /// </summary>
    private IEnumerator startFastWalking()
    {
        fastwalkinOn = true;
        speed = fastWalkingSpeedOg;
        int pickup = ++fastWalkingPickups;
        yield return new WaitForSeconds(20);
        if (pickup != fastWalkingPickups) yield break;
        speed = walkingSpeedOg;
        fastwalkinOn = false;
    }
    #endregion

    #region EndGame
    /// <summary>
    /// Shows a countdown from 3 that ticks with frame time and displays the ceiling, so it reads 3,
    /// 2, 1, then starts the menu load.
    /// </summary>
    public System.Collections.IEnumerator endGame() 
    {
        returnTextObj.SetActive(true);
        // Scaled time: if Time.timeScale is 0 the countdown never ends.
        for(float countdown = 3; countdown > 0; countdown -= Time.deltaTime)
        {
            returnText.text = "YOU DIED RETURNING TO MENU IN: " + Mathf.Ceil(countdown);
            yield return null;
        }
        returnText.text = "Loading...";

        StartCoroutine(LoadMenuClean());
    
    }
    /// <summary>
    /// Destroys objects kept across scenes, except those with a SteamManager, before loading the
    /// menu so none of them are duplicated.
    /// </summary>
    private IEnumerator LoadMenuClean()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.scene.name == "DontDestroyOnLoad")
            {
                // Steam's manager is kept alive across the reload.
                if (go.GetComponent<SteamManager>() != null) continue;

                Destroy(go);
            }
        }

        yield return null; // Let Unity finish cleanup

        // Loads the menu scene by name, which also ends this coroutine with the player object.
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// Returns t_percent percent of t_value. percentage(45, 5) is 2.25.
    /// </summary>
    public float percentage(float t_value, float t_percent)
    {
        return (t_percent / 100) * t_value;
    }
    #endregion

    /// <summary>
    /// Rolls 1 to 10 and spawns a spook 50 units above the player on a 1, a one-in-ten chance,
    /// unless a jumpscare is running.
    /// </summary>
    public void tryspawnSpook()
    {
        int randomSp = UnityEngine.Random.Range(1, 11);
        Vector3 spawnSp = new Vector3(transform.position.x, transform.position.y + 50, transform.position.z);
        if (randomSp == 1 )
        {
            if (!jumpSPOnce)
            {
                Instantiate(jumpSPObj, spawnSp, Quaternion.identity);
                Debug.Log("spawnedSpook");

            }
        }
        else
        {
            Debug.Log("no spawn this time ");
        }


    }

    /// <summary>
    /// Sets jumpSPOnce before starting the coroutine so further collisions in the same physics step
    /// do not trigger again.
    /// </summary>
    public void JumpScare()
    {

        jumpSPOnce = true;
        StartCoroutine(startJumpscare());

    }
    /// <summary>
    /// Shows the scare image and sound for one second, records the encounter for the save, then
    /// allows another.
    /// </summary>
    private IEnumerator startJumpscare()
    {
        jumpSP.SetActive(true);
        source.PlayOneShot(jumpClip);
        jumpEncouter = true;
        yield return new WaitForSeconds(1);
        jumpSP.SetActive(false);
        jumpSPOnce = false;
    }

    /// <summary>
    /// Destroys every object kept across scenes with no exceptions, unlike LoadMenuClean.
    /// </summary>
    private void DestroyPersistentStuff()
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.scene.name == "DontDestroyOnLoad")
            {
                Destroy(go);
            }
        }
    }

    #region POISION CLOUD
    /// <summary>
    /// Each CanAppear flag gates its weapon's level manager: when false the manager applies no
    /// step.
    /// </summary>
    [Space]
    [Header("                                                           WEAPON-1: PoisionCloud")]
   public bool poisionCloudCanAppear = true;
    #endregion
    #region BULLETS
    [Space(100)]
    [Header("                                                           WEAPON-2: Bullets")]
    public bool bulletsCanAppear = true;
    #endregion
    #region FlameThrower
    [Space(100)]
    [Header("                                                           WEAPON-3: FlameThrower")]
    public bool FlameThrowerCanAppear = true;
    #endregion
    #region RayGun
    [Space(100)]
    [Header("                                                           WEAPON-4: RayGun")]
    public bool RayGunCanAppear = true;
    /// <summary>
    /// Starts at 5 and is lowered by the ray gun manager at levels 2, 5 and 7.
    /// </summary>
    public float playerdamageSplash = 5;
    #endregion

    #region ElectricLuncher
    [Space(100)]
    [Header("                                                           WEAPON-5: ElectricLuncher")]
    public bool ElectricLuncherCanAppear = true;
    public float randomCloudSpawnRadius = 20f;
    /// <summary>
    /// Starts at 5 seconds; the electric launcher manager lowers it at levels 6 to 9.
    /// </summary>
    public float randomCloudSpawnInterval = 5f;

    #endregion

    #region RailGun
    [Space(100)]
    [Header("                                                           WEAPON-6: RailGun")]
    public bool RailGunCanAppear = true;

    #endregion

    #region Boomerang
    [Space(100)]
    [Header("                                                           WEAPON-7: Boomerang")]
    public bool BoomerangCanAppear = true;
    /// <summary>
    /// The boomerang manager overwrites damage, speeds and range at level 1, so these defaults are
    /// replaced on the first pick.
    /// </summary>
    public float BoomerangDmg = 10f;
    public float BoomerangThrowSpeed = 10f;
    public float BoomerangReturnSpeed = 5f;
    public float BoomerangMaxDistance = 10f;
    public float BoomerangArcHeight = 2f;
    public float BoomerangSpinSpeed = 720f; // Degrees per second
    #endregion

    #region HommingMissile
    [Space(100)]
    [Header("                                                           WEAPON-8: HommingMissile")]
    public bool HommingMissileCanAppear = true;
    #endregion

    #region FireworkGun
    [Space(100)]
    [Header("                                                           WEAPON-9: FireworkGun")]
    public bool FireworkGunCanAppear = true;
    #endregion

    #region RatGun
    [Space(100)]
    [Header("                                                           WEAPON-10: RatGun")]
    public bool RatGunCanAppear = true;
    #endregion

    #region LavaGun
    [Space(100)]
    [Header("                                                           WEAPON-11: LavaGun")]
    public bool LavaGunCanAppear = true;
    #endregion

    #region Archers
    [Space(100)]
    [Header("                                                           WEAPON-12: Archers")]
    public bool ArchersCanAppear = true;
    #endregion

    #region SpinningBlades
    [Space(100)]
    [Header("                                                           WEAPON-13: SpinningBlades")]
    public bool SpinningBladesCanAppear = true;
    public float SpinningBladesRotationSpeed = 200f;
    /// <summary>
    /// Distances the blades pulse between; level 10 of the blades replaces them.
    /// </summary>
    public float SpinningBladesCloseDist = 4f;
    public float SpinningBladesFarDist = 6f;
    public float SpinningBladesPulseSpeed = 2f;
    #endregion

    #region expMultiplier
    /// <summary>
    /// Cleared by the exp multiplier manager at level 10.
    /// </summary>
    [Space(100)]
    [Header("                                                           UPGRADE-1: Exp Multiplier")]
    public bool expMultiplierCanAppear = true;

    #endregion

    #region PortalGun
    [Space(100)]
    [Header("                                                           UPGRADE-2: Portal Gun")]
    public bool PortalGunCanAppear = true;

    #endregion

    #region MaxHealth
    [Space(100)]
    [Header("                                                           UPGRADE-3: Max Health")]
    public bool maxHealthCanAppear = true;

    #endregion

    #region MaxStamina
    [Space(100)]
    [Header("                                                           UPGRADE-4: Max Stamina")]
    public bool maxStaminaCanAppear = true;

    #endregion
}
