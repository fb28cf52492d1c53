/*
 * Saves game state as JSON in five files under Application.persistentDataPath, one per
 * serializable class: lifetime stats, bought maps, permanent shop upgrades, selected maps and
 * settings. Each save method builds its class from its arguments and overwrites its file whole, so
 * every field must be passed even when unchanged. Each loader reads and parses the whole file if
 * it exists. Without a file, the stats, maps, shop and selected-map loaders return a new instance
 * of zeros and false, while LoadSettings returns null. Write exceptions are caught, and only the
 * settings save logs them.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class SaveData
{
    // save all stats
    public int killCount;
    public int totalPlayerDeaths;
    public float s_totalTravelDistance;
    public float s_totalLevel;
    public int s_totalHealthPicked;
    public int s_totalHealthNodes;
    public float s_totalExpPicked;
    public int s_totalExpNodes;
    public int s_totalHoursAlive;
    public int s_totalMinutesAlive;
    public int s_totalSecondsAlive;
    public int s_playerSetID;
    public int s_coinage;
    public bool s_encounter;
}

public static class SaveSystem
{
    /// <summary>
    /// Built once when SaveSystem is first used; every method of this class reads or writes this
    /// one file.
    /// </summary>
    private static string savePath = Application.persistentDataPath + "/savefile.json";

    /// <summary>
    /// Arguments map one-to-one to SaveData fields, but not in declaration order; for example,
    /// distanceTraveled comes after secondsAlive. Match by name when adding a stat.
    /// </summary>
    public static void SaveGame(int kills, int deaths , float level , int healthP , int healthN , float expP , int expN ,int hoursAlive, int minutesAlive, int secondsAlive,float distanceTraveled,int id,int coin,bool encounter)
    {
        SaveData data = new SaveData { killCount = kills , totalPlayerDeaths = deaths , s_totalLevel = level, s_totalHealthPicked = healthP ,s_totalHealthNodes = healthN , s_totalExpPicked = expP, s_totalExpNodes =expN ,
            s_totalHoursAlive = hoursAlive,s_totalMinutesAlive = minutesAlive,s_totalSecondsAlive = secondsAlive ,s_totalTravelDistance = distanceTraveled,s_playerSetID = id , s_coinage = coin ,s_encounter = encounter };
        string json = JsonUtility.ToJson(data);

        // Any exception from the write is caught and discarded, so callers get no sign that the
        // stats were not saved.
        try
        {
            File.WriteAllText(savePath, json);
        }
        catch (System.Exception e)
        {

        }
    }

    /// <summary>
    /// Parses the whole file just to return one field, and returns 0 when no save exists.
    /// LoadPlayerDeaths works the same way.
    /// </summary>
    public static int LoadKillCount()
    {
        if (File.Exists(savePath))
        {
            string json = File.ReadAllText(savePath);
            SaveData data = JsonUtility.FromJson<SaveData>(json);
            return data.killCount;
        }
        else
        {
            return 0;
        }
    }


    /// <summary>
    /// Fields missing from the JSON keep their default values, so a save written before a field
    /// existed still loads.
    /// </summary>
    public static SaveData LoadGame()
    {
        if (File.Exists(savePath))
        {
            string json = File.ReadAllText(savePath);
            return JsonUtility.FromJson<SaveData>(json);
        }
        else
        {
            return new SaveData();
        }
    }

    public static int LoadPlayerDeaths()
    {
        if (File.Exists(savePath))
        {
            string json = File.ReadAllText(savePath);
            SaveData data = JsonUtility.FromJson<SaveData>(json);
            return data.totalPlayerDeaths;
        }
        else
        {
            return 0;
        }
    }
}
[System.Serializable]
public class SaveDataMaps
{
    public bool map2bought;
    
    public bool map3bought;

    public bool mapSnakeBought;

    public bool map4bought;

}

public static class SaveSystemMaps
{
    private static string savePathmaps = Application.persistentDataPath + "/savefilemaps.json";

    /// <summary>
    /// Overwrites all four flags, so pass the current value of every map that is not changing.
    /// </summary>
    public static void SaveGame(bool maps2bought, bool maps3bought, bool mapsSnakeBought, bool maps4bought)
    {
        SaveDataMaps data = new SaveDataMaps { map2bought = maps2bought, map3bought = maps3bought,mapSnakeBought = mapsSnakeBought,map4bought = maps4bought };
        string json = JsonUtility.ToJson(data);

        try
        {
            File.WriteAllText(savePathmaps, json);
           
        }
        catch (System.Exception e)
        {

        }
    }

    /// <summary>
    /// A missing file means nothing is bought: all flags are false.
    /// </summary>
    public static SaveDataMaps LoadGame()
    {
        if (File.Exists(savePathmaps))
        {
            string json = File.ReadAllText(savePathmaps);
            return JsonUtility.FromJson<SaveDataMaps>(json);
        }
        else
        {
            return new SaveDataMaps();
        }
    }
}
[System.Serializable]
public class SaveDataPerma
{
    public int shop_hp;
    public int shop_stamina;
    public int shop_armor;
    public int shop_speed;
    public int shop_extralife;
    public int shop_critdmg;
    public int shop_extraexp;
    public int shop_doublegold;
    public int shop_staminaregen;
    public int shop_totalcoinsspent;

}

public static class SaveSystemPerma
{
    private static string savePathPerma = Application.persistentDataPath + "/savefilperma.json";

    /// <summary>
    /// Each count is stored as given, with no range check; doblegold is saved into shop_doublegold.
    /// </summary>
    public static void SaveGame(int hp, int st, int ar, int speed, int extralife,int critdmg, int extraexp,int doblegold,int staminaregen,int totalcoinsspent)
    {
        SaveDataPerma data = new SaveDataPerma { shop_hp = hp, shop_stamina = st,shop_armor = ar, shop_speed = speed, shop_extralife = extralife,shop_critdmg = critdmg ,shop_extraexp = extraexp ,shop_doublegold = doblegold,shop_staminaregen = staminaregen,shop_totalcoinsspent = totalcoinsspent };
        string json = JsonUtility.ToJson(data);

        try
        {
            File.WriteAllText(savePathPerma, json);

        }
        catch (System.Exception e)
        {

        }
    }

    public static SaveDataPerma LoadGame()
    {
        if (File.Exists(savePathPerma))
        {
            string json = File.ReadAllText(savePathPerma);
            return JsonUtility.FromJson<SaveDataPerma>(json);
        }
        else
        {
            // Without a file every upgrade count and the total spent are 0.
            return new SaveDataPerma();
        }
    }
}
[System.Serializable]
public class SaveDataSelectedMaps
{
    /// <summary>
    /// PLAYERMENUSCRIPT reads s1 to s4 into selectedMap1 to selectedMap4, and s5 into
    /// selectedMap4Snake.
    /// </summary>
    public bool s1;

    public bool s2;

    public bool s3;

    public bool s4;

    public bool s5;
}

public static class SaveSystemSelectedMaps
{
    private static string savePathSelectedmaps = Application.persistentDataPath + "/savefileselectedMaps.json";

    /// <summary>
    /// sl1 to sl5 are stored into s1 to s5 in order.
    /// </summary>
    public static void SaveGame(bool sl1,bool sl2, bool sl3, bool sl4, bool sl5)
    {
        SaveDataSelectedMaps data = new SaveDataSelectedMaps { s1 =  sl1, s2 = sl2, s3 = sl3, s4 = sl4,s5 = sl5 };
        string json = JsonUtility.ToJson(data);

        try
        {
            File.WriteAllText(savePathSelectedmaps, json);

        }
        catch (System.Exception e)
        {

        }
    }

    public static SaveDataSelectedMaps LoadGame()
    {
        if (File.Exists(savePathSelectedmaps))
        {
            string json = File.ReadAllText(savePathSelectedmaps);
            return JsonUtility.FromJson<SaveDataSelectedMaps>(json);
        }
        else
        {
            return new SaveDataSelectedMaps();
        }
    }
}
[System.Serializable]
public class SaveDataSettings
{
    public int resolutionIndex;
    public bool isFullscreen;
    public float volume;
}
public static class SaveSystemSettings
{
    private static string savePathSettings = Application.persistentDataPath + "/savefile_settings.json";
    public static void SaveSettings(int resolutionIndex, bool isFullscreen, float volume)
    {
        SaveDataSettings data = new SaveDataSettings
        {
            resolutionIndex = resolutionIndex,
            isFullscreen = isFullscreen,
            volume = volume
        };
        string json = JsonUtility.ToJson(data);
        try
        {
            File.WriteAllText(savePathSettings, json);
        }
        catch (System.Exception e)
        {
            // Unlike the other save systems, a failed settings write is logged.
            Debug.LogError("Settings Save Failed: " + e.Message);
        }
    }
    public static SaveDataSettings LoadSettings()
    {
        if (File.Exists(savePathSettings))
        {
            string json = File.ReadAllText(savePathSettings);
            return JsonUtility.FromJson<SaveDataSettings>(json);
        }
        // Callers must check for null before reading fields, since no defaults object is made
        // here.
        return null; // Return null if no file exists
    }
}
