/*
 * Drives the boot, warning and menu scenes through the test host and checks what a player would
 * see and what lands in the save files. Each test loads a scene, optionally with a JSON save, then
 * steps game time with Game.Run and pokes input through HostHooks or Game.Click. Asserts read live
 * components, the host log and the save systems. Timings are cumulative within a test, so every
 * Run call shifts when the next check happens.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Looked up on every access rather than cached, so after a scene load or reset it returns the
    /// instance in the current scene.
    /// </summary>
    static PLAYERMENUSCRIPT Ship { get { return Game.Find<PLAYERMENUSCRIPT>(); } }
    static MenuManager Menu { get { return Game.Find<MenuManager>(); } }

    [Fact]
    public void BootFliesTheShipThenWarningThenMenu()
    {
        // The waits below add up: about 5.5 s for the ship to reach the origin, then turns to 270
        // and 90 degrees, then it leaves to the left. The warning scene is active by about 9.6 s
        // and the menu by about 14.8 s.
        Game.Load("loading");
        Game.Run(5.5);
        Transform ship = Game.Find<LOADINGscreen>().transform;
        Assert.True(Vector2.Distance(ship.position, Vector2.zero) < 0.1f);
        Game.Run(0.5);
        Assert.Equal(270f, ship.eulerAngles.z, 1);
        Game.Run(1.5);
        Assert.Equal(90f, ship.eulerAngles.z, 1);
        Game.Run(2);
        Assert.True(ship.position.x < -3f);
        Game.Run(0.6);
        Assert.Equal("warning", HostHooks.ActiveScene);
        Game.Run(1.2);
        // The second warning line must have fully faded in by this point, with alpha 1 to two
        // decimals.
        Assert.Equal(1f, Game.Find<warningscreen>().myText2.color.a, 2);
        Game.Run(4);
        Assert.Equal("menu", HostHooks.ActiveScene);
        // The platform manager has to exist once the menu is up.
        Assert.NotNull(Game.Find<SteamManager>());
        Game.NoExceptions();
    }

    [Fact]
    public void OneWarningInFourSpawnsTheSpook()
    {
        // Spawning is random per seed, so twelve seeds are counted together. One in four would
        // give about 3, and the range 1 to 8 only rules out never and nearly always.
        int spooks = 0;
        for (int seed = 1; seed <= 12; seed++)
        {
            Game.Load("warning", seed: seed);
            Game.Run(0.1);
            spooks += Game.Count("Spook(Clone)");
        }
        Assert.InRange(spooks, 1, 8);
    }

    [Fact]
    public void ShipFliesAimsAndWrapsAndAControllerHidesTheCursor()
    {
        Game.Load("menu");
        // Holding D for half a second moves the ship right, ending between x 2.5 and 3.5.
        HostHooks.KeyDown(KeyCode.D);
        Game.Run(0.5);
        HostHooks.KeyUp(KeyCode.D);
        Game.Run(0.1);
        Assert.InRange(Ship.transform.position.x, 2.5f, 3.5f);
        // The pointer is placed to the right of the ship. The ship turns toward it, near 270
        // degrees, without moving vertically.
        HostHooks.MouseTo(Screen.width * 0.8f, 540);
        Game.Run(0.2);
        Assert.Equal(0f, Ship.transform.position.y, 2);
        Assert.InRange(Ship.transform.eulerAngles.z, 260f, 280f);
        // Putting the ship just past the right edge must wrap it to the left side, below x -9,
        // within one short step.
        Ship.transform.position = new Vector3(9.5f, 0, 0);
        Game.Run(0.05);
        Assert.True(Ship.transform.position.x < -9f);
        // Once a pad is present, the second stick takes over aiming. Full left on it turns the
        // ship near 90 degrees and the cursor must be hidden and locked.
        HostHooks.SetJoysticks("Pad");
        HostHooks.SetAxis("Horizontal2", -1f);
        Game.Run(0.3);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.InRange(Ship.transform.eulerAngles.z, 85f, 95f);
        Game.NoExceptions();
    }

    [Fact]
    public void MenuShowsTheSavedCareerStats()
    {
        // Each saved field feeds one stats label. The time label joins hours, minutes and seconds,
        // so 1, 2 and 3 read "1h: 2m: 3s". The uneven spacing and spelling in the expected strings
        // are what the labels show.
        Game.Load("menu", "{\"killCount\":42,\"totalPlayerDeaths\":3,\"s_totalLevel\":7,\"s_totalTravelDistance\":120.5,\"s_totalHoursAlive\":1,\"s_totalMinutesAlive\":2,\"s_totalSecondsAlive\":3,\"s_playerSetID\":712345,\"s_coinage\":9}");
        Game.Run(0.2);
        Assert.Equal("Total Kills :42", Ship.kills.text);
        Assert.Equal("Total Deaths: 3", Ship.deaths.text);
        Assert.Equal("Character Level: 7", Ship.level.text);
        Assert.Equal("Distance Traveled: 120.5 Meters", Ship.distance.text);
        Assert.Equal("Total Time Survived: 1h: 2m: 3s", Ship.time.text);
        Assert.Equal("PlayeID: 712345", Ship.id.text);
        Assert.Equal("Coinage: 9", Ship.coin.text);
    }

    [Fact]
    public void PadsFillTheirBarThenOpenPanelsAndButtonsDoTheSame()
    {
        Game.Load("menu");
        // A pad at (6, 3) opens the shop. Its bar is visible after 0.5 s but the panel only opens
        // after about 1.2 s on the pad.
        Ship.transform.position = new Vector3(6, 3, 0);
        Game.Run(0.5);
        Assert.True(Game.Named("PadBar_Shop").activeSelf);
        Assert.False(Menu.shopMenu.activeSelf);
        Game.Run(0.7);
        Assert.True(Menu.shopMenu.activeSelf);
        // Moving off the pad before the buttons are used keeps the shop pad from reopening its
        // panel.
        Ship.transform.position = Vector3.zero;
        Game.Run(0.2);
        // Stats toggles: the first click opens it and closes the shop, and the second click closes
        // it again.
        Game.Click("Stats");
        Assert.True(Menu.statsMenu.activeSelf);
        Assert.False(Menu.shopMenu.activeSelf);
        Game.Click("Stats");
        Assert.False(Menu.statsMenu.activeSelf);
        Menu.DoAction("Options");
        Assert.True(Menu.optionsMenu.activeSelf);
        // Opening Maps must close Options, so only one panel is shown at a time.
        Menu.DoAction("Maps");
        Assert.True(Menu.selectmapMenu.activeSelf && !Menu.optionsMenu.activeSelf);
        // The Discord button is checked only by a matching line in the host log.
        Game.Click("Discord");
        Assert.Contains(HostHooks.Log, l => l.Contains("discord.gg"));
        // Standing on the pad below the origin for 1.5 s must request quitting.
        Ship.transform.position = new Vector3(0, -3.5f, 0);
        Game.Run(1.5);
        Assert.True(HostHooks.QuitRequested);
        Game.NoExceptions();
    }

    [Fact]
    public void MapsAreBoughtWithSavedCoinsSelectedAndPlayed()
    {
        Game.Load("menu", "{\"s_coinage\":100}");
        Game.Run(0.1);
        Game.Click("Maps");
        // With 100 coins, maps 2 and 4 together cost 70, leaving 30. Map 5 is then refused because
        // 30 is not enough.
        Game.Click("BuyMap2");
        Game.Click("BuyMap4");
        Assert.Equal(30, SaveSystem.LoadGame().s_coinage);
        Game.Click("BuyMap5");
        Assert.False(Menu.map5Bought);
        Game.Run(0.1);
        // Map 3 has no select button until it is bought.
        Assert.Null(Game.Named("SelectMap3"));
        // Map 3 costs the last 30. Buying it a second time must not charge again.
        Game.Click("BuyMap3");
        Assert.Equal(0, SaveSystem.LoadGame().s_coinage);
        Game.Click("BuyMap3");
        Assert.Equal(0, SaveSystem.LoadGame().s_coinage);
        SaveDataMaps maps = SaveSystemMaps.LoadGame();
        Assert.True(maps.map2bought && maps.map3bought && maps.map4bought);
        Game.Run(0.1);
        // Bought maps hide their buy button after the next refresh.
        Assert.False(Menu.map2Buy.activeSelf);
        Game.Click("SelectMap4");
        // Selecting map 4 is saved and its tick turns green, and Play then loads Map4.
        Assert.True(SaveSystemSelectedMaps.LoadGame().s4);
        Assert.Equal(Color.green, Menu.map4Tick.GetComponent<Image>().color);
        Game.Click("Play");
        Game.Run(0.2);
        Assert.Equal("Map4", HostHooks.ActiveScene);
        Game.NoExceptions();
    }

    [Fact]
    public void MenuStartSelectsOnlyMapOneWhateverWasSaved()
    {
        // Starts from an empty data folder and saves map 3 as selected. The menu must still start
        // with only map 1 selected, so Play loads Map1.
        Env.Fresh();
        SaveSystemSelectedMaps.SaveGame(false, false, true, false, false);
        GameHost.Scenes.Register();
        HostHooks.LoadFirstScene("menu");
        Game.Run(0.1);
        Assert.True(Ship.selectedMap1);
        Assert.False(Ship.selectedMap3);
        Game.Click("Play");
        Game.Run(0.2);
        Assert.Equal("Map1", HostHooks.ActiveScene);
    }

    [Fact]
    public void ShopBuysAtTieredCostsAndTheMapStartAppliesIt()
    {
        Game.Load("menu", "{\"s_coinage\":200}");
        Game.Run(0.1);
        Game.Click("Shop");
        // The first HP pip costs 20 (200 to 180), turns green and shows the next cost, 25.
        Game.Click("BuyHp");
        Game.Run(0.05);
        Assert.Equal(Color.green, Menu.hplvl1.GetComponent<Image>().color);
        Assert.Equal("COST: 25", Menu.hptextcost.text);
        Assert.Equal(180, SaveSystem.LoadGame().s_coinage);
        // Extra life is refused at 180 coins, leaving the balance unchanged.
        Game.Click("BuyExtraLife");
        Assert.Equal(180, SaveSystem.LoadGame().s_coinage);
        Game.Click("BuyArmour");
        Game.Click("BuyHp");
        Game.Run(0.05);
        Game.Click("BuyHp");
        Game.Run(0.05);
        // After three HP pips the cost reads MAX, and a fourth click spends nothing.
        Assert.Equal("MAX", Menu.hptextcost.text);
        Game.Click("BuyHp");
        // Spent: HP 20, armour 30, HP 25, HP 30, which is 105 in total, leaving 95. The lifetime
        // spend is kept separately in the permanent save.
        Assert.Equal(200 - 20 - 30 - 25 - 30, SaveSystem.LoadGame().s_coinage);
        Assert.Equal(105, SaveSystemPerma.LoadGame().shop_totalcoinsspent);
        // Starting a map applies the shop: three HP pips give 250 max health and one armour pip
        // gives 20 max armour.
        Menu.DoAction("Play");
        Game.Run(0.2);
        PlayerClass p = Game.Find<PlayerClass>();
        Assert.Equal(250f, p.maxHealth);
        Assert.Equal(20f, p.maxArmour);
        Game.NoExceptions();
    }

    [Fact]
    public void ShopCostsFollowTheirTiers()
    {
        Game.Load("menu", "{\"s_coinage\":1000}");
        Game.Run(0.05);
        Game.Click("Shop");
        // The expected cost of each of the three tiers, read before each round of purchases.
        // Armour stays at 30 for every tier.
        int[] speed = { 15, 15, 20 }, regen = { 10, 15, 20 }, crit = { 30, 35, 45 };
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal("COST: " + speed[i], Menu.speedtextcost.text);
            Assert.Equal("COST: " + regen[i], Menu.staminaregentextcost.text);
            Assert.Equal("COST: " + crit[i], Menu.critdmgtextcost.text);
            Assert.Equal("COST: 30", Menu.artextcost.text);
            Game.Click("BuySpeed"); Game.Click("BuyStaminaRegen"); Game.Click("BuyCritDmg"); Game.Click("BuyArmour");
            Game.Run(0.05);
        }
        Assert.Equal("COST: 50", Menu.extraexptextcost.text);
        Game.Click("BuyExtraExp"); Game.Run(0.05);
        Assert.Equal("COST: 55", Menu.extraexptextcost.text);
        Game.Click("BuyExtraExp"); Game.Click("BuyDoubleGold"); Game.Click("BuyExtraLife"); Game.Run(0.05);
        foreach (TextMeshProUGUI t in new[] { Menu.speedtextcost, Menu.staminaregentextcost, Menu.critdmgtextcost, Menu.artextcost, Menu.extraexptextcost, Menu.doublegoldtextcost, Menu.extralifetextcost })
            Assert.Equal("MAX", t.text);
        // Speed costs 50, regen 45, crit 110, armour 90, extra exp 50 + 55 = 105, double gold 125
        // and extra life 200. From 1000 that leaves 275.
        Assert.Equal(1000 - 50 - 45 - 110 - 90 - 105 - 125 - 200, SaveSystem.LoadGame().s_coinage);
    }

    [Fact]
    public void ResetRefundsEverythingSpentAndGreysThePips()
    {
        Game.Load("menu", "{\"s_coinage\":100}");
        Game.Run(0.05);
        Game.Click("Shop");
        Game.Click("BuyHp"); Game.Run(0.05);
        Game.Click("BuyStamina"); Game.Run(0.05);
        // HP 20 and stamina 20 take 100 down to 60.
        Assert.Equal(60, SaveSystem.LoadGame().s_coinage);
        // Reset refunds the full 40, clears the HP level in the permanent save, greys the pips and
        // refreshes the coin label.
        Game.Click("ResetShop");
        Game.Run(0.05);
        Assert.Equal(100, SaveSystem.LoadGame().s_coinage);
        Assert.Equal(0, SaveSystemPerma.LoadGame().shop_hp);
        Assert.Equal(GameHost.Build.Grey, Menu.hplvl1.GetComponent<Image>().color);
        Assert.Equal("Coinage: 100", Ship.coin3.text);
    }

    [Fact]
    public void TypingSnakeUnlocksTheSnakeMap()
    {
        Game.Load("menu");
        Game.Run(0.1);
        // The word is split across frames, so progress must carry between frames.
        HostHooks.Type("sna");
        Game.Run(0.05);
        HostHooks.Type("ke");
        Game.Run(0.05);
        Assert.Contains("SECRET UNLOCKED: SNAKE!", HostHooks.Log);
        Assert.True(Game.Named("SnakeUnlock").activeSelf);
        Assert.True(SaveSystemMaps.LoadGame().mapSnakeBought);
        Game.Click("Maps");
        Game.Run(0.05);
        Assert.True(Menu.mapSnakePolaroid.activeSelf);
        // The unlock banner is gone after 3 s. Typing the word again brings it back, fully opaque
        // after 1 s.
        Game.Run(3);
        Assert.Null(Game.Named("SnakeUnlock"));
        HostHooks.Type("snake");
        Game.Run(1);
        Assert.Equal(1f, Game.Named("SnakeUnlock").GetComponent<SpriteRenderer>().color.a);
        Game.NoExceptions();
    }

    [Fact]
    public void SecretWordResetsOnAWrongLetter()
    {
        Game.Load("menu");
        Game.Run(0.1);
        // The X breaks the sequence, so the first attempt unlocks nothing. Uppercase SNAKE must
        // then unlock exactly once.
        HostHooks.Type("snaXke");
        Game.Run(0.05);
        HostHooks.Type("SNAKE");
        Game.Run(0.05);
        Assert.Single(HostHooks.Log, l => l == "SECRET UNLOCKED: SNAKE!");
    }

    [Fact]
    public void SettingsApplySaveLoadAtStartAndReset()
    {
        Game.Load("menu");
        Game.Run(0.1);
        Game.Click("Options");
        Game.Run(0.05);
        // Setting the controls applies at once and also saves: volume 0.5, and resolution index 1,
        // which is 1600 wide.
        GameHost.InputScript.Set("Volume", "0.5");
        GameHost.InputScript.Set("Resolution", "1");
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(1600, Screen.width);
        SaveDataSettings s = SaveSystemSettings.LoadSettings();
        Assert.Equal(1, s.resolutionIndex);
        Assert.Equal(0.5f, s.volume);

        // After a restart, the loading scene must read the saved settings back (900 high, volume
        // 0.5) before the menu is reached.
        HostHooks.Reset();
        HostHooks.LoadFirstScene("loading");
        Game.Run(0.1);
        Assert.Equal(900, Screen.height);
        Assert.Equal(0.5f, AudioListener.volume);

        HostHooks.Reset();
        HostHooks.LoadFirstScene("menu");
        Game.Run(0.1);
        Game.Click("Options");
        Game.Run(0.05);
        // R in the options panel resets to index 0 (1920 wide) and volume 1, and saves index 0.
        HostHooks.KeyDown(KeyCode.R);
        Game.Run(0.05);
        Assert.Equal(1920, Screen.width);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(0, SaveSystemSettings.LoadSettings().resolutionIndex);
        Game.NoExceptions();
    }

    [Fact]
    public void AControllerSelectsPulsesSubmitsAndTheMouseClears()
    {
        Game.Load("menu");
        // The 1.1 s wait comes before any controller input is given.
        Game.Run(1.1);
        HostHooks.SetJoysticks("Pad");
        // The first push from no selection picks Play. The stick is released and pushed again to
        // step to Maps, because a held stick is only read as one move.
        HostHooks.SetAxis("Horizontal", 1f);
        Game.Run(0.3);
        Assert.Equal("Play", EventSystem.current.currentSelectedGameObject.name);
        HostHooks.SetAxis("Horizontal", 0f);
        Game.Run(0.1);
        HostHooks.SetAxis("Horizontal", 1f);
        Game.Run(0.05);
        HostHooks.SetAxis("Horizontal", 0f);
        Game.Run(0.05);
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        Assert.Equal("Maps", selected.name);
        // Only the selected button takes the selection colour, and Play goes back to white.
        Assert.Equal(new Buttonanimation().selectedColor, selected.GetComponent<Image>().color);
        Assert.Equal(Color.white, Game.Named("Play").GetComponent<Image>().color);
        Vector2 rest = selected.GetComponent<RectTransform>().anchoredPosition;
        Game.Run(0.15);
        // The selected button pulses, so its y position changes within 0.15 s.
        Assert.NotEqual(rest.y, selected.GetComponent<RectTransform>().anchoredPosition.y);
        HostHooks.PressButton("Submit");
        Game.Run(0.05);
        Assert.True(Menu.selectmapMenu.activeSelf);
        // Any mouse movement clears the controller selection.
        HostHooks.MouseTo(100, 100);
        Game.Run(0.05);
        Assert.Null(EventSystem.current.currentSelectedGameObject);
        Game.NoExceptions();
    }

    [Fact]
    public void SteamNameAvatarAndMenuAchievements()
    {
        // The persona name comes from this environment variable and must appear in the SteamName
        // label. The avatar texture must be 32 pixels wide.
        System.Environment.SetEnvironmentVariable("STEAM_PERSONA_NAME", "Tester");
        Game.Load("menu", "{\"killCount\":150,\"totalPlayerDeaths\":1,\"s_totalTravelDistance\":600,\"s_coinage\":20}");
        Game.Run(0.1);
        Assert.Equal("Tester", Game.Named("SteamName").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(32, Game.Find<RawImage>().texture.width);
        bool got;
        // Each achievement is unlocked from the saved totals: 150 kills passes 100, 600 meters
        // passes 500, and 20 coins passes both 5 and 15. 150 kills stays below 500.
        foreach (string a in new[] { "ACH_100_KILLS", "ACH_1_DEATHS", "ACH_500_METERS", "ACH_5_COINS", "ACH_15_COINS" })
        {
            Steamworks.SteamUserStats.GetAchievement(a, out got);
            Assert.True(got, a);
        }
        Steamworks.SteamUserStats.GetAchievement("ACH_500_KILLS", out got);
        Assert.False(got);
    }

    [Fact]
    public void TheThoughtBubbleFadesInStaysAndFadesOut()
    {
        Game.Load("menu");
        SpeachBubbleTeehee b = Game.Find<SpeachBubbleTeehee>();
        Game.Run(0.1);
        Assert.False(b.bubbleObject.activeSelf);
        float shown = 0, maxAlpha = 0;
        // Fourteen seconds at 60 steps per second. Visible time is summed step by step, and the
        // highest alpha seen is kept.
        for (int i = 0; i < 60 * 14; i++)
        {
            Game.Run(1 / 60.0);
            if (b.bubbleObject.activeSelf) { shown += 1 / 60f; maxAlpha = System.Math.Max(maxAlpha, b.canvasGroup.alpha); }
        }
        // The bubble must stay up between 2.9 and 6.5 s, reach full alpha and show its fixed line.
        Assert.InRange(shown, 2.9f, 6.5f);
        Assert.Equal(1f, maxAlpha);
        Assert.Equal("Stop moving me!", b.bubbleText.text);
    }
}
