// A stand-in for Steam (Steamworks and its SteamManager script), not Steam: a sign-in platform that
// gets a plain stand-in. The persona name comes from STEAM_PERSONA_NAME (else the login name), the
// avatar is a small generated image, and achievements are kept in a file in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
    /// <summary>
    /// Every value derives from the local persona name: the ID is a hash of it added to a fixed
    /// base, and the avatar's red channel comes from that ID.
    /// </summary>
    public struct CSteamID
    {
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
    }

    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            string name = Environment.GetEnvironmentVariable("STEAM_PERSONA_NAME");
            return string.IsNullOrEmpty(name) ? Environment.UserName : name;
        }

        /// <summary>
        /// The friend ID is ignored and the handle is always 1, whereas Steamworks returns 0 when
        /// no avatar is set and -1 while it is still loading.
        /// </summary>
        public static int GetLargeFriendAvatar(CSteamID steamIDFriend) { return 1; }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            uint hash = 2166136261;
            foreach (char c in SteamFriends.GetPersonaName()) hash = (hash ^ c) * 16777619;
            return new CSteamID(76561197960265728UL + hash);
        }
    }

    public static class SteamUtils
    {
        const uint Size = 32;

        public static bool GetImageSize(int iImage, out uint pnWidth, out uint pnHeight)
        {
            pnWidth = pnHeight = iImage == 1 ? Size : 0;
            return iImage == 1;
        }

        public static bool GetImageRGBA(int iImage, byte[] pubDest, int nDestBufferSize)
        {
            if (iImage != 1 || nDestBufferSize < Size * Size * 4) return false;
            ulong seed = SteamUser.GetSteamID().m_SteamID;
            for (int i = 0; i < Size * Size; i++)
            {
                pubDest[i * 4] = (byte)(seed >> (i % 3 * 8));
                pubDest[i * 4 + 1] = (byte)(i % Size * 8);
                pubDest[i * 4 + 2] = (byte)(i / Size * 8);
                pubDest[i * 4 + 3] = 255;
            }
            return true;
        }
    }

    public static class SteamUserStats
    {
        static HashSet<string> unlocked = new HashSet<string>();
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "steam_achievements.txt"); } }

        static HashSet<string> Unlocked()
        {
            string path = FilePath;
            if (path != loadedFrom || (unlocked.Count > 0 && !File.Exists(path)))
            {
                loadedFrom = path;
                unlocked = File.Exists(path) ? new HashSet<string>(File.ReadAllLines(path)) : new HashSet<string>();
            }
            return unlocked;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = Unlocked().Contains(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            if (Unlocked().Add(pchName))
            {
                Console.WriteLine("[steam] achievement unlocked: " + pchName);
                File.WriteAllLines(FilePath, unlocked);
            }
            return true;
        }

        public static bool StoreStats() { return true; }
    }
}

/// <summary>Stands for Steam's start-up: keeps its object across scene loads.</summary>
public class SteamManager : MonoBehaviour
{
    void Awake() { DontDestroyOnLoad(gameObject); }
}
