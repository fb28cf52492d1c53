/*
 * Registers named scene builders with HostHooks and builds the loading, warning and menu scenes in
 * code; the map scenes are handed to MapScene. Each builder creates its own camera and whatever
 * scene objects it needs. In the menu, PLAYERMENUSCRIPT and MenuManager hold references to each
 * other, and most panels start inactive. ShopRow lays out one upgrade row of the shop and returns
 * the row's cost text.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static GameHost.Build;

namespace GameHost
{
    /// <summary>
    /// The scenes Unity's scene files would hold, built in code: "loading" (the first scene),
    /// "warning" and "menu"; the maps are in MapScene.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Each name is both the key a map scene is registered under and the value passed to
        /// MapScene.Build.
        /// </summary>
        public static readonly string[] Maps = { "Map1", "Map2", "Map3", "Map4", "Map1Snakes" };

        public static void Register()
        {
            HostHooks.RegisterScene("loading", Loading);
            HostHooks.RegisterScene("warning", Warning);
            HostHooks.RegisterScene("menu", Menu);
            // The copy into name gives each lambda its own variable, so each registered scene
            // builds its own map.
            foreach (string map in Maps) { string name = map; HostHooks.RegisterScene(name, () => MapScene.Build(name)); }
        }

        static void Loading()
        {
            MainCamera();
            GameObject target = Obj("LoadingTarget", null, 0, 0);
            // The ship starts 10 units left of the target at the origin. It moves at speed 2 and
            // has a pause time of 1.
            GameObject ship = Obj("LoadingShip", null, -10, 0);
            Sprite(ship, Color.white);
            LOADINGscreen l = ship.AddComponent<LOADINGscreen>();
            l.pos = target.transform;
            l.moveSpeed = 2f;
            l.pauseTime = 1f;
            Obj("SceneTransition").AddComponent<SceneTransition>();
            Obj("SettingsAutoLoader").AddComponent<SettingsAutoLoader>();
            GameObject steam = Obj("SteamManager");
            // The SteamManager object is tagged DoNotDestroy.
            steam.tag = "DoNotDestroy";
            steam.AddComponent<SteamManager>();
        }

        /// <summary>
        /// Every call builds a new spook prefab, tagged SPOOK, with a solid 0.8 collider and speed
        /// 5. Both the warning scene and each map's player use it.
        /// </summary>
        public static GameObject SpookPrefab()
        {
            GameObject spook = Obj("Spook");
            spook.tag = "SPOOK";
            Sprite(spook, Color.white);
            Body(spook);
            Circle(spook, 0.8f, false);
            spook.AddComponent<spooktopplayer>().speed = 5f;
            return Prefab(spook);
        }

        static void Warning()
        {
            MainCamera();
            Transform canvas = Ui("Canvas", null).transform;
            warningscreen w = Obj("WarningScreen").AddComponent<warningscreen>();
            // The two lines sit 100 above and 100 below centre and have a fade duration of 1. The
            // spook spawn point is at (0, -3).
            w.myText = Text("Text1", canvas, "WARNING", 0, 100);
            w.myText2 = Text("Text2", canvas, "This game contains jump scares.", 0, -100);
            w.fadeDuration = 1f;
            w.spookSpawnPoint = Obj("SpookSpawnPoint", null, 0, -3).transform;
            w.spookSpawn = SpookPrefab();
            Obj("SceneTransition").AddComponent<SceneTransition>();
        }

        static void Menu()
        {
            MainCamera();
            Obj("EventSystem").AddComponent<EventSystem>();
            Obj("SceneTransition").AddComponent<SceneTransition>();
            Obj("InputDetector").AddComponent<InputDetector>();
            Transform canvas = Ui("Canvas", null).transform;

            // The ship is built before MenuManager, so MenuManager's Start runs after the ship's.
            GameObject ship = PlayerBody("Ship");
            PLAYERMENUSCRIPT p = ship.AddComponent<PLAYERMENUSCRIPT>();
            p.speed = 6f;
            // The cursor texture is a blank 32 by 32 texture.
            p.dotCursor = new Texture2D(32, 32);
            // The stats panel starts hidden. Its seven labels step down by 50, from y 200 to y
            // -100.
            Transform stats = Inactive(Ui("StatsPanel", canvas)).transform;
            p.kills = Text("Kills", stats, "", 0, 200);
            p.deaths = Text("Deaths", stats, "", 0, 150);
            p.level = Text("CharacterLevel", stats, "", 0, 100);
            p.distance = Text("Distance", stats, "", 0, 50);
            p.time = Text("TimeSurvived", stats, "", 0, 0);
            p.id = Text("PlayerID", stats, "", 0, -50);
            p.coin = Text("Coins", stats, "", 0, -100);

            SpeachBubbleTeehee bubble = ship.AddComponent<SpeachBubbleTeehee>();
            bubble.bubbleObject = Ui("Bubble", canvas, 0, 80);
            bubble.bubbleText = bubble.bubbleObject.AddComponent<TextMeshProUGUI>();
            bubble.canvasGroup = bubble.bubbleObject.AddComponent<CanvasGroup>();
            // The bubble delay is set between 5 and 10.
            bubble.minDelay = 5f;
            bubble.maxDelay = 10f;

            GameObject logo = Obj("Logo", null, 0, 1);
            Sprite(logo, Color.white);
            logo.AddComponent<hovering>();

            GameObject snake = Inactive(Obj("SnakeUnlock", null, 0, 0));
            Sprite(snake, Color.green);
            snakeunlockanim anim = snake.AddComponent<snakeunlockanim>();
            anim.source = snake.AddComponent<AudioSource>();
            anim.clip = Clip("snake-unlock");
            // The snake unlock object starts inactive and is handed to the ship script together
            // with its animation.
            p.snkaeobj = snake;
            p.snakanim = anim;

            // MenuManager and the ship script are given references to each other here.
            MenuManager m = Obj("MenuManager").AddComponent<MenuManager>();
            m.playermenuformoney = p;
            p.menuManager = m;
            m.statsMenu = stats.gameObject;

            // Map columns are 200 apart, from x -400 to 600. Only Map1's tick and X start active.
            // Maps 2 to 4 start with their tick and X hidden and their buy buttons shown.
            Transform maps = Inactive(Ui("MapsPanel", canvas)).transform;
            m.selectmapMenu = maps.gameObject;
            p.coin2 = Text("Coins", maps, "", 0, 300);
            m.map1Tick = Img("Map1Tick", maps, Color.gray, -400, 100).gameObject;
            m.map1X = Img("Map1X", maps, Color.gray, -400, 50).gameObject;
            Btn("SelectMap1", m.map1Tick.transform, m.selectMap1, 0, -100);
            m.map2Tick = Inactive(Img("Map2Tick", maps, Color.gray, -200, 100).gameObject);
            m.map2X = Inactive(Img("Map2X", maps, Color.red, -200, 50).gameObject);
            m.map2Buy = Btn("BuyMap2", maps, m.buymap2, -200, -50).gameObject;
            Btn("SelectMap2", m.map2Tick.transform, m.selectMap2, 0, -100);
            m.map3Tick = Inactive(Img("Map3Tick", maps, Color.gray, 0, 100).gameObject);
            m.map3X = Inactive(Img("Map3X", maps, Color.red, 0, 50).gameObject);
            m.map3Buy = Btn("BuyMap3", maps, m.buymap3, 0, -50).gameObject;
            Btn("SelectMap3", m.map3Tick.transform, m.selectMap3, 0, -100);
            m.map4Tick = Inactive(Img("Map4Tick", maps, Color.gray, 200, 100).gameObject);
            m.map4X = Inactive(Img("Map4X", maps, Color.red, 200, 50).gameObject);
            m.map4Buy = Btn("BuyMap4", maps, m.buymap4, 200, -50).gameObject;
            Btn("SelectMap4", m.map4Tick.transform, m.selectMap4, 0, -100);
            // The snake map's tick, X and select button are children of its polaroid, so they are
            // hidden while the polaroid is.
            m.mapSnakePolaroid = Inactive(Img("SnakeMapPolaroid", maps, Color.white, 400, 0).gameObject);
            Transform polaroid = m.mapSnakePolaroid.transform;
            m.map4SnakeTick = Img("SnakeMapTick", polaroid, Color.gray, 0, 100).gameObject;
            m.map4XSnake = Img("SnakeMapX", polaroid, Color.red, 0, 50).gameObject;
            Btn("SelectSnakeMap", polaroid, m.selectMap4Sanke, 0, 0);
            Btn("BuyMap5", maps, m.buymap5, 600, -50);
            Btn("Map5Soon", maps, m.buymap5Placehodlder, 600, 0);

            Transform shop = Inactive(Ui("ShopPanel", canvas)).transform;
            m.shopMenu = shop.gameObject;
            p.coin3 = Text("Coins", shop, "", 0, 300);
            // pips is reused for every row, so each row's pip objects are copied into MenuManager
            // straight after its ShopRow call. Extra life and double gold have 1 pip, extra exp
            // has 2, and the rest have 3.
            GameObject[] pips;
            m.hptextcost = ShopRow(shop, "Hp", 1, 3, m.buyhp, out pips); m.hplvl1 = pips[0]; m.hplvl2 = pips[1]; m.hplvl3 = pips[2];
            m.sttextcost = ShopRow(shop, "Stamina", 2, 3, m.buyst, out pips); m.stlvl1 = pips[0]; m.stlvl2 = pips[1]; m.stlvl3 = pips[2];
            m.artextcost = ShopRow(shop, "Armour", 3, 3, m.buyar, out pips); m.arlvl1 = pips[0]; m.arlvl2 = pips[1]; m.arlvl3 = pips[2];
            m.speedtextcost = ShopRow(shop, "Speed", 4, 3, m.buyspeed, out pips); m.speedlvl1 = pips[0]; m.speedlvl2 = pips[1]; m.speedlvl3 = pips[2];
            m.extralifetextcost = ShopRow(shop, "ExtraLife", 5, 1, m.buyextralife, out pips); m.extralifelvl1 = pips[0];
            m.critdmgtextcost = ShopRow(shop, "CritDmg", 6, 3, m.buycritdmg, out pips); m.critdmglvl1 = pips[0]; m.critdmglvl2 = pips[1]; m.critdmglvl3 = pips[2];
            m.extraexptextcost = ShopRow(shop, "ExtraExp", 7, 2, m.buyextraexp, out pips); m.extraexplvl1 = pips[0]; m.extraexplvl2 = pips[1];
            m.doublegoldtextcost = ShopRow(shop, "DoubleGold", 8, 1, m.buydoublegold, out pips); m.doublegoldlvl1 = pips[0];
            m.staminaregentextcost = ShopRow(shop, "StaminaRegen", 9, 3, m.buystaminaregen, out pips); m.staminaregenlvl1 = pips[0]; m.staminaregenlvl2 = pips[1]; m.staminaregenlvl3 = pips[2];
            Btn("ResetShop", shop, m.resetAllShop, 0, -300);

            GameObject options = Inactive(Ui("OptionsPanel", canvas));
            m.optionsMenu = options;
            SettingsMenu s = options.AddComponent<SettingsMenu>();
            s.fullscreenToggle = Ui("Fullscreen", options.transform, 0, 100).AddComponent<Toggle>();
            s.resolutionDropdown = Ui("Resolution", options.transform, 0, 0).AddComponent<TMP_Dropdown>();
            s.resolutionDropdown.captionText = Text("ResolutionLabel", s.resolutionDropdown.transform);
            s.volumeSlider = Bar("Volume", options.transform, 0, -100);
            Btn("ResetSettings", options.transform, s.resetSettings, 0, -200);

            string[] pads = { "Play", "Maps", "Shop", "Options", "Stats", "Quit" };
            // Pads sit in world units, while their bars sit on the canvas at 100 times the pad
            // position plus 80 in y. For example, Quit at (0, -3.5) puts its bar at (0, -270).
            float[,] at = { { 0, 3 }, { -6, 3 }, { 6, 3 }, { -6, -3 }, { 6, -3 }, { 0, -3.5f } };
            for (int i = 0; i < pads.Length; i++)
            {
                GameObject pad = Obj("Pad_" + pads[i], null, at[i, 0], at[i, 1]);
                Sprite(pad, Color.gray);
                Circle(pad, 1f, true);
                ButtonTrigger t = pad.AddComponent<ButtonTrigger>();
                t.actionType = pads[i];
                t.loadTime = 1f;
                t.loadingBar = Bar("PadBar_" + pads[i], canvas, at[i, 0] * 100, at[i, 1] * 100 + 80);
            }

            // The bottom row runs from x -600 to 600 in steps of 200 at y -450. Play is given to
            // MenuController as its first button.
            Button play = Btn("Play", canvas, m.PlaythegoddamnGame, -600, -450, true);
            Btn("Maps", canvas, m.maps, -400, -450, true);
            Btn("Shop", canvas, m.shop, -200, -450, true);
            Btn("Options", canvas, m.options, 0, -450, true);
            Btn("Stats", canvas, m.runstats, 200, -450, true);
            Btn("Discord", canvas, m.OpenDiscord, 400, -450, true);
            Btn("Quit", canvas, m.ApplicationQuit, 600, -450, true);
            MenuController mc = Obj("MenuController").AddComponent<MenuController>();
            mc.firstButton = play;
            mc.controllerDetectDelay = 1f;

            // The LegacyMenu object's LoadGame and QuitGame get their own buttons on the top row.
            GameObject legacy = Obj("LegacyMenu");
            menu lm = legacy.AddComponent<menu>();
            Btn("LegacyPlay", canvas, lm.LoadGame, -800, 450);
            Btn("LegacyQuit", canvas, lm.QuitGame, -600, 450);

            Achievements2 a = Obj("Achievements").AddComponent<Achievements2>();
            a.profilepic = Ui("ProfilePic", canvas, 800, 450).AddComponent<RawImage>();
            Obj("SteamTest").AddComponent<SteamTest>().playername = Text("SteamName", canvas, "", 650, 450);
        }

        static TextMeshProUGUI ShopRow(Transform shop, string name, int row, int levels, UnityEngine.Events.UnityAction buy, out GameObject[] pips)
        {
            // Rows step down by 50: row 1 is at y 200 and row 9 at y -200. Pips start at x 100 and
            // are spaced 40 apart, the buy button sits at 300, and the returned cost text sits at
            // -100.
            float y = 250 - row * 50;
            pips = new GameObject[levels];
            for (int i = 0; i < levels; i++) pips[i] = Img(name + "Pip" + (i + 1), shop, Grey, 100 + i * 40, y).gameObject;
            Btn("Buy" + name, shop, buy, 300, y);
            return Text(name + "Cost", shop, "", -100, y);
        }
    }
}
