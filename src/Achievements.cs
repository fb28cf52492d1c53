/*
 * Unlocks Steam achievements when weapon and stat upgrade levels reach 5 and 10, plus one
 * achievement tied to a scare encounter. Start looks up the PlayerClass instance if none was
 * assigned. It then asks Steam for the unlocked state of each achievement and copies that state
 * into the matching bool field. Update compares every tracked level on PlayerClass with 5 and 10
 * each frame. For any match whose bool field is still false, it marks the achievement with
 * SetAchievement and pushes it with StoreStats. A true field skips its check, so the fields act as
 * the per-frame guard against setting an achievement Steam already holds.
 */
using UnityEngine;
using Steamworks;

public class Achievements : MonoBehaviour
{
    /// <summary>
    /// Each pair of fields below holds the Steam unlocked state for the level 5 and level 10
    /// achievement of one upgrade. Because GetAchievement's out parameter is always assigned, Start
    /// overwrites any value set in the Inspector.
    /// </summary>
    public bool poisonAquired5 = false;
    public bool poisonAquired10 = false;

    public bool buletsssAquired5 = false;
    public bool buletsssAquired10 = false;

    public bool flamethrowerAquired5 = false;
    public bool flamethrowerAquired10 = false;

    public bool spacegunAquired5 = false;
    public bool spacegunAquired10 = false;

    public bool electircAquired5 = false;
    public bool electircAquired10 = false;
    public bool railgunAquired5 = false;
    public bool railgunAquired10 = false;
    public bool boomerangAquired5 = false;
    public bool boomerangAquired10 = false;
    public bool homingMislileAquired5 = false;
    public bool homingMislileAquired10 = false;
    public bool fireworkAquired5 = false;
    public bool fireworkAquired10 = false;
    public bool ratsprayAquired5 = false;
    public bool ratsprayAquired10 = false;
    public bool lavaAquired5 = false;
    public bool lavaAquired10 = false;
    public bool archersAquired5 = false;
    public bool archersAquired10 = false;
    public bool expmultiAquired5 = false;
    public bool expmultiAquired10 = false;
    public bool healthAquired5 = false;
    public bool healthAquired10 = false;
    public bool staminaAquired5 = false;
    public bool staminaAquired10 = false;
    public bool bladesAquired5 = false;
    public bool bladesAquired10 = false;
    /// <summary>
    /// This field holds the state of ACH_SPOOK. That achievement is driven by the jumpEncouter flag
    /// on PlayerClass rather than by a level.
    /// </summary>
    public bool jumpEncounterAquired = false;
    /// <summary>
    /// This is the source of every level and flag compared in Update. Update dereferences it every
    /// frame without a null check, so if it is left unassigned a PlayerClass must exist in the
    /// scene when Start runs.
    /// </summary>
    public PlayerClass playerAchivements;

    /// <summary>
    /// Start runs once before the first Update, so the reference lookup and the Steam reads are
    /// done before any level comparison happens.
    /// </summary>
    void Start()
    {
        if (playerAchivements == null)
        {
            // FindAnyObjectByType returns an arbitrary PlayerClass if several exist, and null if
            // there is none.
            playerAchivements = FindAnyObjectByType<PlayerClass>();
        }


        // GetAchievement writes Steam's unlocked state into the out field. Its bool return, which
        // reports whether the lookup worked, is not checked here, so the field's value alone
        // decides the checks in Update.
        SteamUserStats.GetAchievement("ACH_POISON_5", out poisonAquired5);
        SteamUserStats.GetAchievement("ACH_POISON_10", out poisonAquired10);
        SteamUserStats.GetAchievement("ACH_BULLETS_5", out buletsssAquired5);
        SteamUserStats.GetAchievement("ACH_BULLETS_10", out buletsssAquired10);
        SteamUserStats.GetAchievement("ACH_FLAMETHROWER_5", out flamethrowerAquired5);
        SteamUserStats.GetAchievement("ACH_FLAMETHROWER_10", out flamethrowerAquired10);
        SteamUserStats.GetAchievement("ACH_SPACEGUN_5", out spacegunAquired5);
        SteamUserStats.GetAchievement("ACH_SPACEGUN_10", out spacegunAquired10);
        SteamUserStats.GetAchievement("ACH_ELECTRICLAUNCHER_5", out electircAquired5);
        SteamUserStats.GetAchievement("ACH_ELECTRICLAUNCHER_10", out electircAquired10);
        SteamUserStats.GetAchievement("ACH_RAILGUN_5", out railgunAquired5);
        SteamUserStats.GetAchievement("ACH_RAILGUN_10",out railgunAquired10);
        SteamUserStats.GetAchievement("ACH_BOOMERANG_5", out boomerangAquired5);
        SteamUserStats.GetAchievement("ACH_BOOMERANG_10",out boomerangAquired10);
        SteamUserStats.GetAchievement("ACH_HOMINGMISSILE_5",out homingMislileAquired5);
        SteamUserStats.GetAchievement("ACH_HOMINGMISSILE_10",out homingMislileAquired10);
        SteamUserStats.GetAchievement("ACH_FIREWORKGUN_5",out fireworkAquired5);
        SteamUserStats.GetAchievement("ACH_FIREWORKGUN_10",out fireworkAquired10);
        SteamUserStats.GetAchievement("ACH_RATGUN_5",out ratsprayAquired5);
        SteamUserStats.GetAchievement("ACH_RATGUN_10",out ratsprayAquired10);
        SteamUserStats.GetAchievement("ACH_LAVAGUN_5",out lavaAquired5);
        SteamUserStats.GetAchievement("ACH_LAVAGUN_10",out lavaAquired10);
        SteamUserStats.GetAchievement("ACH_ARCHERS_5",out archersAquired5);
        SteamUserStats.GetAchievement("ACH_ARCHERS_10",out archersAquired10);
        SteamUserStats.GetAchievement("ACH_EXPMULTI_5",out expmultiAquired5);
        SteamUserStats.GetAchievement("ACH_EXPMULTI_10",out expmultiAquired10);
        SteamUserStats.GetAchievement("ACH_HEALTH_5",out healthAquired5);
        SteamUserStats.GetAchievement("ACH_HEALTH_10",out healthAquired10);
        SteamUserStats.GetAchievement("ACH_STAMINA_5",out staminaAquired5);
        SteamUserStats.GetAchievement("ACH_STAMINA_10",out staminaAquired10);
        SteamUserStats.GetAchievement("ACH_BLADES_5",out bladesAquired5);
        SteamUserStats.GetAchievement("ACH_BLADES_10",out bladesAquired10);
        // The ID strings in Start and in Update must match each other and the achievement IDs
        // configured for the game on Steam. If one differs, the read and the unlock refer to
        // different achievements.
        SteamUserStats.GetAchievement("ACH_SPOOK",out jumpEncounterAquired);

    }

    // Update is called once per frame
    void Update()
    {

        //Poison Aquirement
        if (playerAchivements.poisionCloudCurrentLevel == 5 && !poisonAquired5)
        {
            // SetAchievement only marks the achievement as unlocked in the local Steam stats. The
            // StoreStats call that follows sends the change to the Steam servers.
            SteamUserStats.SetAchievement("ACH_POISON_5");
            // StoreStats runs inside each passing branch. If two checks match in the same frame,
            // two uploads are requested.
            SteamUserStats.StoreStats();
        }
        
        // The level 5 and level 10 checks are independent exact comparisons, not thresholds. A
        // level of 10 matches only this check, and a level of 7 matches neither.
        if (playerAchivements.poisionCloudCurrentLevel == 10 && !poisonAquired10)
        {
            SteamUserStats.SetAchievement("ACH_POISON_10");
            SteamUserStats.StoreStats();
        }
        //Bullet Aquirement
        if (playerAchivements.bulletsCurrentLevel == 5 && !buletsssAquired5)
        {
            SteamUserStats.SetAchievement("ACH_BULLETS_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.bulletsCurrentLevel == 10 && !buletsssAquired10)
        {
            SteamUserStats.SetAchievement("ACH_BULLETS_10");
            SteamUserStats.StoreStats();
        }
        //Flamethrower Aquirement
        if (playerAchivements.FlameThrowerCurrentLevel == 5 && !flamethrowerAquired5)
        {
            SteamUserStats.SetAchievement("ACH_FLAMETHROWER_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.FlameThrowerCurrentLevel == 10 && !flamethrowerAquired10)
        {
            SteamUserStats.SetAchievement("ACH_FLAMETHROWER_10");
            SteamUserStats.StoreStats();
        }
        //Raygun Aquirement
        if (playerAchivements.RayGunCurrentLevel == 5 && !spacegunAquired5)
        {
            SteamUserStats.SetAchievement("ACH_SPACEGUN_5");
            SteamUserStats.StoreStats();
        }

        // RayGunCurrentLevel is paired here with the spacegun fields and the ACH_SPACEGUN IDs.
        if (playerAchivements.RayGunCurrentLevel == 10 && !spacegunAquired10)
        {
            SteamUserStats.SetAchievement("ACH_SPACEGUN_10");
            SteamUserStats.StoreStats();
        }
        //Electricluncher Aquirement
        if (playerAchivements.ElectricLuncherCurrentLevel == 5 && !electircAquired5)
        {
            // The same exact 5 and 10 comparison is repeated for each remaining PlayerClass level,
            // each with its own pair of fields and IDs.
            SteamUserStats.SetAchievement("ACH_ELECTRICLAUNCHER_5");
            SteamUserStats.StoreStats();
        }
       
        if (playerAchivements.ElectricLuncherCurrentLevel == 10 && !electircAquired10)
        {
            SteamUserStats.SetAchievement("ACH_ELECTRICLAUNCHER_10");
            SteamUserStats.StoreStats();
        }
        //Railgun Aquirement
        if (playerAchivements.RailGunCurrentLevel == 5 && !railgunAquired5)
        {
            SteamUserStats.SetAchievement("ACH_RAILGUN_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.RailGunCurrentLevel == 10 && !railgunAquired10)
        {
            SteamUserStats.SetAchievement("ACH_RAILGUN_10");
            SteamUserStats.StoreStats();
        }

        //Boomerang Aquirement
        if (playerAchivements.BoomerangCurrentLevel == 5 && !boomerangAquired5)
        {
            SteamUserStats.SetAchievement("ACH_BOOMERANG_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.BoomerangCurrentLevel == 10 && !boomerangAquired10)
        {
            SteamUserStats.SetAchievement("ACH_BOOMERANG_10");
            SteamUserStats.StoreStats();
        }
        //Missile Launcher Aquirement
        if (playerAchivements.HommingMissileCurrentLevel == 5 && !homingMislileAquired5)
        {
            SteamUserStats.SetAchievement("ACH_HOMINGMISSILE_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.HommingMissileCurrentLevel == 10 && !homingMislileAquired10)
        {
            SteamUserStats.SetAchievement("ACH_HOMINGMISSILE_10");
            SteamUserStats.StoreStats();
        }
        //Firework Aquirement
        if (playerAchivements.FireworkGunCurrentLevel == 5 && !fireworkAquired5)
        {
            SteamUserStats.SetAchievement("ACH_FIREWORKGUN_5");
            SteamUserStats.StoreStats();
        }
       
        if (playerAchivements.FireworkGunCurrentLevel == 10 && !fireworkAquired10)
        {
            SteamUserStats.SetAchievement("ACH_FIREWORKGUN_10");
            SteamUserStats.StoreStats();
        }
        //Ratspray Aquirement
        if (playerAchivements.RatGunCurrentLevel == 5 && !ratsprayAquired5)
        {
            // RatGunCurrentLevel is paired here with the ratspray fields and the ACH_RATGUN IDs.
            SteamUserStats.SetAchievement("ACH_RATGUN_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.RatGunCurrentLevel == 10 && !ratsprayAquired10)
        {
            SteamUserStats.SetAchievement("ACH_RATGUN_10");
            SteamUserStats.StoreStats();
        }
        //LavaSpray Aquirement
        if (playerAchivements.LavaGunCurrentLevel == 5 && !lavaAquired5)
        {
            SteamUserStats.SetAchievement("ACH_LAVAGUN_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.LavaGunCurrentLevel == 10 && !lavaAquired10)
        {
            SteamUserStats.SetAchievement("ACH_LAVAGUN_10");
            SteamUserStats.StoreStats();
        }
        //Archers Aquirement
        if (playerAchivements.ArchersCurrentLevel == 5 && !archersAquired5)
        {
            SteamUserStats.SetAchievement("ACH_ARCHERS_5");
            SteamUserStats.StoreStats();
        }
        
        if (playerAchivements.ArchersCurrentLevel == 10 && !archersAquired10)
        {
            SteamUserStats.SetAchievement("ACH_ARCHERS_10");
            SteamUserStats.StoreStats();
        }
        //XP Multiplier Aquirement
        if (playerAchivements.expMultiplierCurrentLevel == 5 && !expmultiAquired5)
        {
            // expMultiplierCurrentLevel, maxHealthCurrentLevel and maxStaminaCurrentLevel use the
            // same exact 5 and 10 rule as the weapon levels above.
            SteamUserStats.SetAchievement("ACH_EXPMULTI_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.expMultiplierCurrentLevel == 10 && !expmultiAquired10)
        {
            SteamUserStats.SetAchievement("ACH_EXPMULTI_10");
            SteamUserStats.StoreStats();
        }
        //Health Aquirement
        if (playerAchivements.maxHealthCurrentLevel == 5 && !healthAquired5)
        {
            SteamUserStats.SetAchievement("ACH_HEALTH_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.maxHealthCurrentLevel == 10 && !healthAquired10)
        {
            SteamUserStats.SetAchievement("ACH_HEALTH_10");
            SteamUserStats.StoreStats();
        }
        //Stamina Aquirement
        if (playerAchivements.maxStaminaCurrentLevel == 5 && !staminaAquired5)
        {
            SteamUserStats.SetAchievement("ACH_STAMINA_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.maxStaminaCurrentLevel == 10 && !staminaAquired10)
        {
            SteamUserStats.SetAchievement("ACH_STAMINA_10");
            SteamUserStats.StoreStats();
        }
        //Blades Aquirement
        if (playerAchivements.SpinningBladesCurrentLevel == 5 && !bladesAquired5)
        {
            // SpinningBladesCurrentLevel is paired with the blades fields and the ACH_BLADES IDs.
            SteamUserStats.SetAchievement("ACH_BLADES_5");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.SpinningBladesCurrentLevel == 10 && !bladesAquired10)
        {
            SteamUserStats.SetAchievement("ACH_BLADES_10");
            SteamUserStats.StoreStats();
        }
        //JumpScare
        if(playerAchivements.jumpEncouter&& !jumpEncounterAquired)
        {
            // jumpEncouter is a bool, so this unlock fires in any frame where it is true and
            // jumpEncounterAquired is false, with no level involved.
            SteamUserStats.SetAchievement("ACH_SPOOK");
            SteamUserStats.StoreStats();
        }
    }
}
