/*
 * Drives whole maps through simulated time and checks play from the outside. Each test loads a
 * scene through Game, which is imported statically so Player, Pick and Named read bare. It feeds
 * keys and the mouse through HostHooks, advances the clock with Game.Run and then asserts on
 * player, spawner, save and UI state. Start loads a map with optional save JSON, shop-bonus JSON
 * and a seed, then answers the opening weapon choice, while tests that need the upgrade panel
 * itself call Game.Load directly. Most tests finish by calling Game.NoExceptions after their
 * asserts.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MapTests
{
    /// <summary>
    /// Looked up anew on every use, so it always refers to the spawner of the map loaded last.
    /// </summary>
    static ZombieSpawner Spawner { get { return Game.Find<ZombieSpawner>(); } }
    /// <summary>
    /// Type 0's zombieProperties supplies the drop and power-up prefabs that the pickup tests
    /// spawn.
    /// </summary>
    static zombieProperties Prefab(int type) { return Spawner.zombieTypes[type].GetComponent<zombieProperties>(); }
    static GameObject Spawn(GameObject prefab, Vector3 at) { return Object.Instantiate(prefab, at, Quaternion.identity); }

    /// <summary>
    /// The panel shows an offer by activating buttons, so the names of the active ones are the
    /// cards on offer, and tests click them by these names.
    /// </summary>
    static string[] Offered() { return Player.ui.allUpgrades.Where(b => b.gameObject.activeSelf).Select(b => b.gameObject.name).ToArray(); }

    /// <summary>Loads a map and picks the portal gun, which changes nothing, so play starts unarmed.</summary>
    static void Start(string map = "Map1", string save = null, string perma = null, int seed = 1)
    {
        // The first short Run lets the map start up far enough to show the weapon choice, which
        // ExpOrbs… relies on too; the second lets the pick take effect.
        Game.Load(map, save, perma, seed);
        Game.Run(0.1);
        Pick("PortalGun");
        Game.Run(0.05);
    }

    [Fact]
    public void MoveSprintAimFollowAndTheHud()
    {
        Start();
        HostHooks.KeyDown(KeyCode.D);
        HostHooks.KeyDown(KeyCode.LeftShift);
        // One second of sprinting must carry the player to 6–7 on x and leave stamina near 80; a
        // further second of plain walking adds about 4 while stamina climbs back.
        Game.Run(1);
        HostHooks.KeyUp(KeyCode.LeftShift);
        Assert.InRange(Player.transform.position.x, 6f, 7f);
        float drained = Player.stamina;
        Assert.InRange(drained, 78f, 82f);
        Game.Run(1);
        HostHooks.KeyUp(KeyCode.D);
        Assert.InRange(Player.transform.position.x, 10f, 11f);
        Assert.True(Player.stamina > drained);
        Game.Run(1);
        // After a second at rest the camera rig and light must sit at the player's x, while the
        // background only has to lie between 0.5 and 11, so it may trail.
        Assert.InRange(Game.Named("CameraRig").transform.position.x, 10f, 11f);
        Assert.InRange(Game.Named("PlayerLight").transform.position.x, 10f, 11f);
        Assert.Equal(-10f, Game.Named("CameraRig").transform.position.z, 1);
        Assert.InRange(Game.Named("Background").transform.position.x, 0.5f, 11f);
        // After moving the mouse to this screen point, the player's z rotation must be within 5
        // degrees of zero, taking the wrap at 360 into account.
        HostHooks.MouseTo(960, 1000);
        Game.Run(0.1);
        Assert.True(Player.transform.eulerAngles.z < 5f || Player.transform.eulerAngles.z > 355f);
        // Simulated time since load is 0.1 + 0.05 + 1 + 1 + 1 + 0.1 = 3.25 s, so the timer must
        // show whole seconds, 00:00:03.
        Assert.Equal("00:00:03", Game.Named("Timer").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal("sessionID: " + Player.randSession, Player.sessionIDtext.text);
        Assert.Equal("Level : 1", Game.Find<UiPlayerBars>().playerLevelText.text);
        Assert.Equal("100/100", Game.Find<UiPlayerBars>().healthText.text);
        Game.NoExceptions();
    }

    [Fact]
    public void ExpOrbsFlyInAndTheThresholdOffersThreeUpgrades()
    {
        // Loaded without Start, so the opening choice is still up, and all three offers must be
        // weapon upgrades.
        Game.Load("Map1");
        Game.Run(0.1);
        string[] first = Offered();
        Assert.Equal(3, first.Length);
        Assert.All(first, c => Assert.Contains(Player.ui.weaponUpgrades, b => b.gameObject.name == c));
        // Clicking the Info button of the first offer shows its description; clicking the second
        // offer closes the panel and shows its icon at level 1.
        Game.Click(first[0] + "Info");
        Game.Run(0.5);
        Assert.True(Game.Named(first[0] + "Description").activeSelf);
        Game.Click(first[1]);
        Game.Run(0.05);
        Assert.False(Player.ui.panel.activeSelf);
        Assert.True(Game.Named(first[1] + "Icon").activeSelf);
        Assert.Equal("1", Game.Named(first[1] + "Level").GetComponent<TMPro.TextMeshProUGUI>().text);

        // With 995 exp, one orb dropped 2.5 units away must fly in within 1.5 s and bring level 2,
        // a next threshold of 1500 and a new offer of three.
        Player.currentExp = 995;
        Spawn(Prefab(0).expDrop, Player.transform.position + new Vector3(2.5f, 0, 0));
        Game.Run(1.5);
        Assert.True(Player.canLevel);
        Assert.Equal(1, Player.expNodesPickedInSession);
        Assert.Equal(1500f, Player.expToLevel);
        Assert.Equal(2f, Player.level);
        Assert.Equal(3, Offered().Length);
        // While an offer is open the player must not move even with D held; picking the third card
        // releases it, and D, never released, moves it right.
        Vector3 frozen = Player.transform.position;
        HostHooks.KeyDown(KeyCode.D);
        Game.Run(0.5);
        Assert.Equal(frozen, Player.transform.position);
        Game.Click(Offered()[2]);
        Game.Run(0.3);
        Assert.True(Player.transform.position.x > frozen.x);
        Game.NoExceptions();
    }

    [Fact]
    public void ZombiesSpawnInARingChaseHurtArmourFirstAndFreeze()
    {
        Start();
        // Huge health and max health keep the player alive through the contact checks below.
        Player.health = Player.maxHealth = 1e6f;
        // About two seconds in, the first zombie must have appeared 9.5 to 15 units away, and one
        // second later it must be more than 1.5 units closer.
        Game.Run(2.05);
        ZombieAI z = Game.Find<ZombieAI>();
        float d = Vector2.Distance(z.transform.position, Player.transform.position);
        Assert.InRange(d, 9.5f, 15f);
        Game.Run(1);
        Assert.True(Vector2.Distance(z.transform.position, Player.transform.position) < d - 1.5f);
        // Setting canLevel, as a level-up does, must hold the zombie still for 0.5 s; the flag is
        // cleared and the keypad closed before going on.
        Player.canLevel = true;
        Vector3 stopped = z.transform.position;
        Game.Run(0.5);
        Assert.Equal(stopped, z.transform.position);
        Player.canLevel = false;
        Player.ui.CloseKeypad();

        // A zombie placed on the player must cut armour below 10 within 0.1 s while health stays
        // at 1e6; only during the next 0.2 s does health fall.
        z.transform.position = Player.transform.position;
        Game.Run(0.1);
        Assert.True(Player.armour < 10f);
        Assert.Equal(1e6f, Player.health);
        Game.Run(0.2);
        Assert.True(Player.health < 1e6f);

        // Runs up to one minute of 60 Hz frames until the shake camera's local position leaves
        // zero; at that point exactly one ZomB1 clone must exist.
        bool shook = false;
        for (int i = 0; i < 60 * 60 && !shook; i++)
        {
            Game.Run(1 / 60.0);
            shook = CameraShake.instance.transform.localPosition.sqrMagnitude > 0f;
        }
        Assert.True(shook);
        Assert.Equal(1, Game.Count("ZomB1(Clone)"));
        Game.NoExceptions();
    }

    [Fact]
    public void SpawnRateFollowsTheTimeTableAndTheCalmPhase()
    {
        Start();
        ZombieSpawner s = Spawner;
        // Pairs of elapsed time and expected spawnRate, for example 31 s gives 1.7 and 1441 s
        // gives 0.1; nextCalmTime at 1e9 keeps the calm phase out, and Update is called directly
        // so only elapsedTime decides.
        float[] at = { 10, 31, 91, 181, 241, 301, 361, 421, 601, 781, 961, 1201, 1441 };
        float[] rate = { 2, 1.7f, 1.2f, 1, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f, 0.4f, 0.3f, 0.2f, 0.1f };
        s.nextCalmTime = 1e9f;
        for (int i = 0; i < at.Length; i++) { s.elapsedTime = at[i]; s.Update(); Assert.Equal(rate[i], s.spawnRate); }
        // With elapsedTime reaching nextCalmTime at 300, Update must enter the calm phase at rate
        // 3; 10.1 s later it must have ended, with the next calm set to 480, 180 s after this one.
        s.nextCalmTime = 300f;
        s.elapsedTime = 300f;
        s.Update();
        Assert.True(s.inCalmPhase);
        Assert.Equal(3f, s.spawnRate);
        Game.Run(10.1);
        Assert.False(s.inCalmPhase);
        Assert.Equal(480f, s.nextCalmTime);
    }

    [Fact]
    public void NewZombieTypesJoinAfterOneTwoFiveAndTenMinutes()
    {
        Start();
        ZombieSpawner s = Spawner;
        // GetZombieType is private, so it is reached by reflection; the count of distinct results
        // among 400 draws must be 1 at 59 s and grow by one at each of 61, 121, 301 and 601 s.
        MethodInfo pick = typeof(ZombieSpawner).GetMethod("GetZombieType", BindingFlags.NonPublic | BindingFlags.Instance);
        float[] at = { 59, 61, 121, 301, 601 };
        int[] kinds = { 1, 2, 3, 4, 5 };
        for (int i = 0; i < at.Length; i++)
        {
            s.elapsedTime = at[i];
            int seen = Enumerable.Range(0, 400).Select(_ => pick.Invoke(s, null)).Distinct().Count();
            Assert.Equal(kinds[i], seen);
        }
    }

    /// <summary>
    /// Each row gives the map, the spawner slot, the boolean field on zombieProperties that marks
    /// the variant, and its starting health; slots differ per map, so Map4's slot 1 is teleZom.
    /// </summary>
    [Theory]
    [InlineData("Map1", 0, "biteZom", 100f)]
    [InlineData("Map1", 1, "fastZom", 20f)]
    [InlineData("Map1", 2, "dashZom", 200f)]
    [InlineData("Map1", 3, "shootZom", 150f)]
    [InlineData("Map1", 4, "ZomB1", 600f)]
    [InlineData("Map4", 1, "teleZom", 75f)]
    [InlineData("Map1Snakes", 0, "snakeZom", 115f)]
    public void EachVariantHasItsHealthCountsItsKillAndDrops(string map, int type, string flag, float health)
    {
        Start(map);
        Player.health = 1e6f;
        GameObject z = Spawn(Spawner.zombieTypes[type], Player.transform.position + new Vector3(6, 0, 0));
        Game.Run(0.05);
        zombieProperties zp = z.GetComponent<zombieProperties>();
        Assert.True((bool)typeof(zombieProperties).GetField(flag).GetValue(zp));
        Assert.Equal(health, zp.health);
        Vector3 before = z.transform.position;
        // A 1-point hit must move only teleZom more than 4 units; the full-health hit that follows
        // kills, which must add one kill and new exp orbs, and drop 4 coins only for ZomB1.
        zp.TakeDamage(1f);
        Assert.Equal(flag == "teleZom", Vector2.Distance(before, z.transform.position) > 4f);
        int kills = Player.cubeKillCounterInSession, orbs = Object.FindObjectsOfType<Exp>().Length;
        zp.TakeDamage(health);
        Game.Run(0.05);
        Assert.True(z == null);
        Assert.Equal(kills + 1, Player.cubeKillCounterInSession);
        Assert.True(Object.FindObjectsOfType<Exp>().Length > orbs);
        Assert.Equal(flag == "ZomB1" ? 4 : 0, Game.Count("Coin(Clone)"));
        Game.NoExceptions();
    }

    [Fact]
    public void ShootersFireOnlyAtAFarPlayerAndTheBulletHurts()
    {
        Start();
        // With armour at 0, the damage falls on health. A shooter 5 units away with speed 0 must
        // hold fire for 2.2 s; moved to 11 units it must fire exactly once within 2 s, and the
        // bullet must take at least 15 health within 3 s more.
        Player.armour = 0;
        GameObject near = Spawn(Spawner.zombieTypes[3], Player.transform.position + new Vector3(5, 0, 0));
        near.GetComponent<ZombieAI>().speed = 0;
        Game.Run(2.2);
        Assert.Equal(0, Game.Count("ZombieBullet(Clone)"));
        near.transform.position = Player.transform.position + new Vector3(11, 0, 0);
        float hp = Player.health;
        Game.Run(2);
        Assert.Equal(1, Game.Count("ZombieBullet(Clone)"));
        Game.Run(3);
        Assert.True(Player.health <= hp - 15f);
        Game.NoExceptions();
    }

    [Fact]
    public void Map4CubeShooterFiresAndCanBeKilled()
    {
        Start("Map4");
        // On Map4, slot 3 must also fire within 2.2 s at 8 units, and 150 damage must kill it.
        GameObject cube = Spawn(Spawner.zombieTypes[3], Player.transform.position + new Vector3(8, 0, 0));
        Game.Run(2.2);
        Assert.True(Game.Count("ZombieBullet(Clone)") > 0);
        cube.GetComponent<zombieProperties>().TakeDamage(150f);
        Game.Run(0.05);
        Assert.True(cube == null);
    }

    [Fact]
    public void PickupsHealAddExpAndCoinsWithTheShopBonuses()
    {
        // Shop levels come in as perma JSON: with shop_extraexp 1, 10 exp gives 11, and with
        // expMultiplierFloat 0.5 another 10 gives 16.5, that is 10 × 1.5 × 1.1; shop_doublegold
        // makes one coin count as 2.
        Start(perma: "{\"shop_extraexp\":1,\"shop_doublegold\":1}");
        // The health drop must raise 50 health to between 51 and 53, and addHealth at full health
        // must stop at maxHealth.
        Player.health = 50;
        Spawn(Prefab(0).healthDrop, Player.transform.position);
        Spawn(Prefab(0).coinDrop, Player.transform.position);
        Game.Run(0.1);
        Assert.InRange(Player.health, 51, 53);
        Assert.Equal(2, Player.coinsInSession);
        Player.addExp(10);
        Assert.Equal(11f, Player.currentExp, 3);
        Player.expMultiplierFloat = 0.5f;
        Player.addExp(10);
        Assert.Equal(11f + 16.5f, Player.currentExp, 3);
        Player.health = Player.maxHealth;
        Player.addHealth(3);
        Assert.Equal(Player.maxHealth, Player.health);
    }

    [Fact]
    public void ShopBonusesApplyAtTheStartOfAMap()
    {
        // Each shop level must turn into a start value, for example shop_hp 2 into 200 max health
        // and shop_speed 3 into a walking speed of 6; shop_extralife also shows the extra-life
        // heart.
        Game.Load("Map1", perma: "{\"shop_hp\":2,\"shop_stamina\":3,\"shop_armor\":1,\"shop_speed\":3,\"shop_extralife\":1,\"shop_critdmg\":3,\"shop_staminaregen\":2}");
        Game.Run(0.1);
        PlayerClass p = Player;
        Assert.Equal(200f, p.maxHealth);
        Assert.Equal(250f, p.maxStamina);
        Assert.Equal(20f, p.maxArmour);
        Assert.Equal(6f, p.walkingSpeedOg);
        Assert.Equal(1, p.extraLife);
        Assert.Equal(10f, p.critdmgShop);
        Assert.Equal(5.3f, p.staminaRegen, 3);
        Assert.True(Game.Named("ExtraLifeHeart").activeSelf);
    }

    [Fact]
    public void FastWalkLastsTwentySecondsAndTheMagnetPullsEveryOrb()
    {
        Start();
        Player.health = 1e6f;
        // Power-up 0 must start fast walk at speed 8; the magnet placed 30 units away must have
        // faded below full alpha after 11 s.
        Spawn(Prefab(0).powerUpPrefabs[0], Player.transform.position);
        Game.Run(0.1);
        Assert.True(Player.fastwalkinOn);
        Assert.Equal(8f, Player.speed);
        GameObject orb = Spawn(Prefab(0).expDrop, Player.transform.position + new Vector3(20, 0, 0));
        GameObject magnet = Spawn(Prefab(0).powerUpPrefabs[1], Player.transform.position + new Vector3(0, 30, 0));
        Game.Run(11);
        Assert.NotEqual(1f, magnet.GetComponent<SpriteRenderer>().color.a);
        // Moving the magnet onto the player collects it and must set moveToPlayer even on the orb
        // 20 units away; just over 20 s after the pickup, fast walk must be over and speed back at
        // walkingSpeedOg.
        magnet.transform.position = Player.transform.position;
        Game.Run(0.1);
        Assert.True(magnet == null);
        Assert.True(orb.GetComponent<expToPlayer>().moveToPlayer);
        Game.Run(9);
        Assert.False(Player.fastwalkinOn);
        Assert.Equal(Player.walkingSpeedOg, Player.speed);
        Game.NoExceptions();
    }

    [Fact]
    public void ObstaclesFollowThePlayerAndAnObjectiveOpensItsChest()
    {
        Game.Load("Map1");
        Game.Run(0.1);
        GameObject rock = Game.Named("Rock(Clone)");
        Assert.NotNull(rock);
        // The map starts with at least 20 rocks and objectives; sending the player to x = 400 must
        // remove the old rock and place rocks beyond x = 380.
        Assert.True(Game.Count("Rock(Clone)") + Game.Count("Objective(Clone)") >= 20);
        Player.transform.position = new Vector3(400, 0, 0);
        Game.Run(0.1);
        Assert.True(rock == null);
        Assert.Contains(Object.FindObjectsOfType<GameObject>(), g => g.name == "Rock(Clone)" && g.transform.position.x > 380);

        // An objective spawned on the player must open its chest within 600 frames, that is 10 s,
        // giving exactly 20 more orbs, 4 coins and one magnet; 0.1 s later its chest1 reference
        // must be gone.
        GameObject objective = Spawn(Game.Find<ObstacleSpawner>().objectivePrefab, Player.transform.position);
        int orbs = Game.Count("ExpOrb(Clone)");
        for (int i = 0; i < 600 && Game.Count("OpenChest(Clone)") == 0; i++) Game.Run(1 / 60.0);
        Assert.Equal(1, Game.Count("OpenChest(Clone)"));
        Assert.Equal(orbs + 20, Game.Count("ExpOrb(Clone)"));
        Assert.Equal(4, Game.Count("Coin(Clone)"));
        Assert.Equal(1, Game.Count("MagnetPickup(Clone)"));
        Game.Run(0.1);
        Assert.True(objective.GetComponent<objective1>().chest1 == null);
        Game.NoExceptions();
    }

    [Fact]
    public void TheExtraLifeRevivesOnceWithTheHeartAndKillZone()
    {
        // With one extra life bought, dropping health to 0 must revive at full health, use up the
        // life, spawn one KillZone and hide the HUD heart; the zombie 2 units away must be gone
        // within 0.6 s.
        Start(perma: "{\"shop_extralife\":1}");
        GameObject z = Spawn(Spawner.zombieTypes[0], Player.transform.position + new Vector3(2, 0, 0));
        Player.health = 0;
        Game.Run(0.05);
        Assert.Equal(Player.maxHealth, Player.health);
        Assert.Equal(0, Player.extraLife);
        Assert.False(Player.dead);
        Assert.Equal(1, Game.Count("KillZone(Clone)"));
        Assert.False(Game.Find<UiPlayerBars>().extralifeImg.activeSelf);
        Game.Run(0.6);
        Assert.True(z == null);
        Assert.Equal(1, Game.Count("HeartBreak(Clone)"));
        // TriggerBreak is called directly; one second later the heart break and the kill zone must
        // both be gone, and the next death at 0 health is final.
        Game.Find<ExtraLifeTrigger>().TriggerBreak();
        Game.Run(1);
        Assert.Equal(0, Game.Count("HeartBreak(Clone)") + Game.Count("KillZone(Clone)"));
        Player.health = 0;
        Game.Run(0.05);
        Assert.True(Player.dead);
        Game.NoExceptions();
    }

    [Fact]
    public void DeathCountsDownSavesTheSessionOnceAndReturnsToTheMenu()
    {
        // The starting save has 5 kills, 2 deaths, 3 coins and 10 travel; after 1 s of walking up,
        // 2 more kills and 4 session coins, death must save 3 deaths, 7 kills, 7 coins and
        // 13.5–14.5 travel while the countdown still reads 3.
        Start(save: "{\"killCount\":5,\"totalPlayerDeaths\":2,\"s_coinage\":3,\"s_totalTravelDistance\":10}");
        HostHooks.KeyDown(KeyCode.W);
        Game.Run(1);
        HostHooks.KeyUp(KeyCode.W);
        Player.cubeKillCounter += 2;
        Player.coinsInSession = 4;
        Player.health = 0;
        Game.Run(0.1);
        Assert.Equal("YOU DIED RETURNING TO MENU IN: 3", Player.returnText.text);
        SaveData saved = SaveSystem.LoadGame();
        Assert.Equal(3, saved.totalPlayerDeaths);
        Assert.Equal(7, saved.killCount);
        Assert.Equal(7, saved.s_coinage);
        Assert.InRange(saved.s_totalTravelDistance, 13.5f, 14.5f);
        Assert.Equal(1, saved.s_totalSecondsAlive);
        // 1.5 s later the countdown reads 2 and the deaths are still 3, so the session was saved
        // once; 2 s after that the menu scene must show the saved total.
        Game.Run(1.5);
        Assert.Equal("YOU DIED RETURNING TO MENU IN: 2", Player.returnText.text);
        Assert.Equal(3, SaveSystem.LoadGame().totalPlayerDeaths);
        Game.Run(2);
        Assert.Equal("menu", HostHooks.ActiveScene);
        Assert.Equal("Total Deaths: 3", Game.Find<PLAYERMENUSCRIPT>().deaths.text);
        Game.NoExceptions();
    }

    [Fact]
    public void TheThousandthKillMaySpawnTheSpookWhoseTouchScares()
    {
        Start();
        Player.health = 1e6f;
        // The Spook is not certain at each thousandth kill, so up to 60 multiples of 1000 are
        // tried, each with 0.1 s to react.
        for (int k = 1000; k <= 60000 && Game.Count("Spook(Clone)") == 0; k += 1000) { Player.cubeKillCounterInSession = k; Game.Run(0.1); }
        Player.cubeKillCounterInSession++;
        // It must appear 30 to 50.5 units above the player, and within 12 s its touch must show
        // jumpSP, set jumpEncouter and hide the Spook.
        GameObject spook = Game.Named("Spook(Clone)");
        Assert.NotNull(spook);
        Assert.InRange(spook.transform.position.y - Player.transform.position.y, 30f, 50.5f);
        for (int i = 0; i < 60 * 12 && !Player.jumpSP.activeSelf; i++) Game.Run(1 / 60.0);
        Assert.True(Player.jumpSP.activeSelf);
        Assert.True(Player.jumpEncouter);
        Assert.False(spook.activeSelf);
        // 1.1 s later the scare image must be hidden, ACH_SPOOK must be unlocked through
        // SteamUserStats, and the following death must save s_encounter.
        Game.Run(1.1);
        Assert.False(Player.jumpSP.activeSelf);
        bool got;
        Steamworks.SteamUserStats.GetAchievement("ACH_SPOOK", out got);
        Assert.True(got);
        Player.health = 0;
        Game.Run(0.1);
        Assert.True(SaveSystem.LoadGame().s_encounter);
        Game.NoExceptions();
    }
}
