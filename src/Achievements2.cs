/*
 * Unlocks Steam achievements for lifetime totals of kills, deaths, distance and coins, plus one
 * for a cosmetic purchase, and shows the user's Steam avatar in a UI image. Start reads each
 * achievement's unlocked state from Steam into the bool fields. It then finds the PLAYERMENUSCRIPT
 * and MenuManager instances if they were not assigned, and starts the avatar coroutine. Update
 * compares the counters on those two objects with fixed thresholds every frame. For each threshold
 * crossed whose field is still false, it calls SetAchievement followed by StoreStats. The avatar
 * coroutine polls Steam once per second until it can copy the image into a texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Achievements2 : MonoBehaviour
{
    /// <summary>
    /// This object supplies the kill, death, distance and coin counters read in Update. It must
    /// resolve to an object before the first Update, which reads it without a null check.
    /// </summary>
    public PLAYERMENUSCRIPT playerAchivements;
    /// <summary>
    /// This object supplies only the map4SnakeBought flag checked in Update.
    /// </summary>
    public MenuManager playerAchivements2;
    public bool kills100Aquired = false;
    public bool kills500Aquired = false;
    public bool kills1000Aquired = false;
    public bool kills2000Aquired = false;
    public bool kills10000Aquired = false;
    public bool deaths1Aquired = false;
    public bool deaths10Aquired = false;
    public bool deaths100Aquired = false;
    public bool meters500Aquired = false;
    public bool meters1000Aquired = false;
    public bool meters10000Aquired = false;
    public bool coinage5Aquired = false;
    public bool coinage15Aquired = false;
    public bool coinage100Aquired = false;
    public bool snakesAquired = false;
    /// <summary>
    /// This is the target for the avatar texture. It must be assigned in the Inspector, because
    /// nothing here looks it up.
    /// </summary>
    public RawImage profilepic;
    int avatarInt = SteamFriends.GetLargeFriendAvatar(SteamUser.GetSteamID());
    
    public void Start()
    {
        SteamUserStats.GetAchievement("ACH_100_KILLS", out kills100Aquired);
        SteamUserStats.GetAchievement("ACH_500_KILLS", out kills500Aquired);
        SteamUserStats.GetAchievement("ACH_1000_KILLS", out kills1000Aquired);
        SteamUserStats.GetAchievement("ACH_2000_KILLS", out kills2000Aquired);
        SteamUserStats.GetAchievement("ACH_10000_KILLS", out kills10000Aquired);
        SteamUserStats.GetAchievement("ACH_1_DEATHS", out deaths1Aquired);
        SteamUserStats.GetAchievement("ACH_10_DEATHS", out deaths10Aquired);
        SteamUserStats.GetAchievement("ACH_100_DEATHS", out deaths100Aquired);
        SteamUserStats.GetAchievement("ACH_500_METERS", out meters500Aquired);
        SteamUserStats.GetAchievement("ACH_1000_METERS", out meters1000Aquired);
        SteamUserStats.GetAchievement("ACH_10000_METERS", out meters10000Aquired);
        SteamUserStats.GetAchievement("ACH_5_COINS", out coinage5Aquired);
        SteamUserStats.GetAchievement("ACH_15_COINS", out coinage15Aquired);
        SteamUserStats.GetAchievement("ACH_100_COINS", out coinage100Aquired);
        SteamUserStats.GetAchievement("ACH_SNAKE",out snakesAquired);
        // The Steam reads above do not use these references, so their order relative to the
        // lookups does not affect the result.
        if (playerAchivements == null)
        {
            playerAchivements = FindAnyObjectByType<PLAYERMENUSCRIPT>();
        }
        if(playerAchivements2 == null)
        {
            playerAchivements2 = FindAnyObjectByType<MenuManager>();
        }
   


        // The coroutine runs on this component, so deactivating its GameObject or destroying the
        // component stops the avatar retry loop.
        StartCoroutine(LoadSteamAvatar());
    }
    
    void Update()
    {
        //Kills Aquirement
        if (playerAchivements.cubeKillCounter > 99 && kills100Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_100_KILLS");
            SteamUserStats.StoreStats();
        }
        // These checks are thresholds written one below the target, so > 99 means 100 or more. A
        // kill count of 1200 passes the 100, 500 and 1000 checks in the same frame, setting
        // several achievements at once.
        if (playerAchivements.cubeKillCounter > 499 && kills500Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_500_KILLS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.cubeKillCounter > 999 && kills1000Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_1000_KILLS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.cubeKillCounter > 1999 && kills2000Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_2000_KILLS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.cubeKillCounter > 9999 && kills10000Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_10000_KILLS");
            SteamUserStats.StoreStats();
        }
        //Deaths Aquirement
        if (playerAchivements.playerDeaths > 0 && deaths1Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_1_DEATHS");
            SteamUserStats.StoreStats();
        }
        // The > 0 check above means at least one death, and > 9 here means ten or more.
        if (playerAchivements.playerDeaths > 9 && deaths10Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_10_DEATHS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.playerDeaths > 99 && deaths100Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_100_DEATHS");
            SteamUserStats.StoreStats();
        }
        //Meters Aquirement
        if (playerAchivements.playerTotalDistanceTraveled > 499 && meters500Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_500_METERS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.playerTotalDistanceTraveled > 999 && meters1000Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_1000_METERS");
            SteamUserStats.StoreStats();
        }
        // The distance checks follow the same rule: a total of 10000 or more passes this check and
        // both checks above it.
        if (playerAchivements.playerTotalDistanceTraveled > 9999 && meters10000Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_10000_METERS");
            SteamUserStats.StoreStats();
        }
        //Coinage Aquirement
        if (playerAchivements.coinageload > 4 && coinage5Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_5_COINS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.coinageload > 14 && coinage15Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_15_COINS");
            SteamUserStats.StoreStats();
        }
        if (playerAchivements.coinageload > 99 && coinage100Aquired == false)
        {
            SteamUserStats.SetAchievement("ACH_100_COINS");
            SteamUserStats.StoreStats();
        }
        //Cosmetic Aquirement
        if (playerAchivements2.map4SnakeBought && snakesAquired == false)
        {
            // This condition is a bought flag, not a count. Any frame where it is true and
            // snakesAquired is false triggers the unlock.
            SteamUserStats.SetAchievement("ACH_SNAKE");
            SteamUserStats.StoreStats();
        }


    }
    IEnumerator LoadSteamAvatar()
    {
        // The loop runs until a texture is set. Every path except the success exit ends in a
        // one-second wait, so a failed size or pixel read is retried rather than abandoned.
        while (true)
        {
            int avatarInt = SteamFriends.GetLargeFriendAvatar(SteamUser.GetSteamID());
            // GetLargeFriendAvatar returns -1 while Steam is still fetching the image. That case
            // waits here and then loops back without reaching the wait at the bottom.
            if (avatarInt == -1)
            {
                Debug.Log("Avatar not yet loaded. Trying again...");
                yield return new WaitForSeconds(1f); // Wait and try again
            }
            else if (SteamUtils.GetImageSize(avatarInt, out uint width, out uint height) && width > 0 && height > 0)
            {
                // The buffer uses four bytes per pixel for RGBA. For example, a 184 by 184 avatar
                // needs 184 × 184 × 4 = 135,424 bytes, matching the RGBA32 texture created below.
                byte[] rgba = new byte[width * height * 4];
                if (SteamUtils.GetImageRGBA(avatarInt, rgba, rgba.Length))
                {
                    Texture2D avatarTexture = new Texture2D((int)width, (int)height, TextureFormat.RGBA32, false);
                    // LoadRawTextureData copies the bytes as they are, so the buffer must be
                    // exactly width × height × 4 bytes. The texture must also have no mipmaps,
                    // which the false constructor argument requests.
                    avatarTexture.LoadRawTextureData(rgba);
                    // Apply uploads the loaded pixels to the GPU. The RawImage needs this before
                    // it can show them.
                    avatarTexture.Apply();
                    profilepic.texture = avatarTexture;
                    yield break; // Done
                }
            }

            yield return new WaitForSeconds(1f);
        }
    }
}
