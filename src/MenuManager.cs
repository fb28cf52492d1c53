/*
 * Runs a main menu scene: it toggles the stats, options, map and shop panels, sells and selects
 * maps, and sells permanent upgrade levels. Start copies saved map ownership and upgrade levels
 * into the public fields and paints the UI to match. After that, Update rewrites prices and
 * bought-map widgets every frame from those fields. Each purchase reloads the coin record from
 * SaveSystem, deducts the price Update last wrote, writes the record back as JSON, and mirrors the
 * balance into playermenuformoney. It then persists upgrade levels through SaveSystemPerma or map
 * flags through SaveSystemMaps. The chosen map is held in playermenuformoney's selected flags, and
 * Play reads them to pick the scene to load.
 */
using UnityEngine;

using UnityEngine.UI;

using TMPro;


/// <summary>
/// One component per scene. Awake keeps the first instance in Instance and destroys the GameObject
/// of any later copy.
/// </summary>
public class MenuManager : MonoBehaviour
{

    /// <summary>
    /// Static handle to the first MenuManager whose Awake ran. Later copies are destroyed, so the
    /// value stays that first instance.
    /// </summary>
    public static MenuManager Instance;


    /// <summary>
    /// Open-state flags for the four panels. Each toggle method, when opening its panel, sets its
    /// own flag and clears the other three. mapsbool also gates the bought-map widgets in Update.
    /// </summary>
    [Header("Saved Data / Some server data")]

    public bool statsbool;

    public bool optionsbool;

    public bool mapsbool;

    public bool shopbool;



    /// <summary>
    /// Panel roots that runstats, options, maps and shop show and hide together with the matching
    /// flags above.
    /// </summary>
    public GameObject statsMenu;

    public GameObject optionsMenu;

    public GameObject selectmapMenu;

    public GameObject shopMenu;

    /// <summary>
    /// Per-map ownership flag with tick and X images. The select methods paint the chosen map's
    /// tick green and its X gray, and paint the other four maps' ticks gray and their Xs red.
    /// map1Bought is forced true in Start.
    /// </summary>
    [Space]
    [Header("mapTicks")]
    public bool map1Bought;

    public GameObject map1Tick;

    public GameObject map1X;


    [Space(10)]

    public bool map2Bought;

    public GameObject map2Tick;

    public GameObject map2X;

    /// <summary>
    /// Purchase button for map 2. Update hides it once map2Bought is true while the map panel is
    /// open.
    /// </summary>
    public GameObject map2Buy;


    [Space(10)]

    public bool map3Bought;

    public GameObject map3Tick;

    public GameObject map3X;

    public GameObject map3Buy;


    /// <summary>
    /// Update shows this object whenever map4SnakeBought is true and hides it otherwise, whichever
    /// panel is open.
    /// </summary>
    [Space(10)]
    public GameObject mapSnakePolaroid;

    
    /// <summary>
    /// Loaded from mapSnakeBought in the map save and set by snakeMapUnlockSave. No method on this
    /// class charges coins for it.
    /// </summary>
    public bool map4SnakeBought;

    public GameObject map4SnakeTick;

    public GameObject map4XSnake;




    [Space(10)]

    public bool map4Bought;

    public GameObject map4Tick;

    public GameObject map4X;

    public GameObject map4Buy;


    [Space(10)]

    public bool map5Bought;

    public GameObject map5Tick;

    public GameObject map5X;

    public GameObject map5Buy;


    /// <summary>
    /// Shared with the player menu script. It holds the five selectedMap flags that Play reads, and
    /// coinageload, which every purchase and the refund overwrite with the new coin balance.
    /// </summary>
    [Space(50)]

    public PLAYERMENUSCRIPT playermenuformoney;


    /// <summary>
    /// The sh_ fields hold bought upgrade levels and sh_totalcoinsspent the running spend; Start
    /// loads them and every purchase saves them. Caps are three levels for hp, st, ar, speed,
    /// critdmg and staminaregen, two for extraexp, and one for extralife and doublegold. Update
    /// overwrites each Cost field every frame from the matching level, and each lvl object is an
    /// icon that turns green once its level is reached.
    /// </summary>
    [Space(50)]

    [Header("shop data")]
    public int sh_totalcoinsspent;
    /// <summary>
    /// Start and Update handle only the values 0 to 3. Any other saved value leaves the icons as
    /// placed and the cost text unchanged.
    /// </summary>
    public int sh_hp;
    public int hpCost;
    public TextMeshProUGUI hptextcost;
    public GameObject hplvl1;
    public GameObject hplvl2;
    public GameObject hplvl3;

    public int sh_st;
    public int stCost;
    public TextMeshProUGUI sttextcost;

    public GameObject stlvl1;
    public GameObject stlvl2;
    public GameObject stlvl3;

    public int sh_ar;
    /// <summary>
    /// This initializer matches the flat price Update writes for every armor level below 3.
    /// </summary>
    public int arCost = 30;
    public TextMeshProUGUI artextcost;


    public GameObject arlvl1;
    public GameObject arlvl2;
    public GameObject arlvl3;


    public int sh_speed;
    public int speedCost;
    public TextMeshProUGUI speedtextcost;


    public GameObject speedlvl1;
    public GameObject speedlvl2;
    public GameObject speedlvl3;

    public int sh_extralife;
    /// <summary>
    /// Matches Update's level-0 price. Once the level is 1, Update no longer writes this field.
    /// </summary>
    public int extralifeCost = 200;
    public TextMeshProUGUI extralifetextcost;

    public GameObject extralifelvl1;


    public int sh_critdmg;
    public int critdmgCost;
    public TextMeshProUGUI critdmgtextcost;


    public GameObject critdmglvl1;
    public GameObject critdmglvl2;
    public GameObject critdmglvl3;


    public int sh_extraexp;
    public int extraexpCost;
    public TextMeshProUGUI extraexptextcost;


    public GameObject extraexplvl1;
    public GameObject extraexplvl2;

    public int sh_doublegold;
    /// <summary>
    /// Matches Update's level-0 price. Once the level is 1, Update no longer writes this field.
    /// </summary>
    public int doublegoldCost = 125;
    public TextMeshProUGUI doublegoldtextcost;

    public GameObject doublegoldlvl1;

    public int sh_staminaregen;
    public int staminaregenCost;
    public TextMeshProUGUI staminaregentextcost;

    public GameObject staminaregenlvl1;
    public GameObject staminaregenlvl2;
    public GameObject staminaregenlvl3;



    /// <summary>
    /// OpenDiscord passes this value unchanged to Application.OpenURL. A serialized Inspector value
    /// replaces this initializer.
    /// </summary>
    public string discordURL = "https://discord.gg/YOUR_INVITE_CODE";

    /// <summary>
    /// Runs after every Awake in the scene, so Instance is already set. It loads map ownership and
    /// upgrade levels into fields, resets the map selection to map 1, then paints the map widgets
    /// and the level icons. Each level ladder is cumulative: level 2 paints icons 1 and 2 green.
    /// </summary>
    private void Start()
    {
      



        // Two separate saves are read. SaveSystemMaps holds map ownership; SaveSystemPerma holds
        // upgrade levels and the total spent, which resetAllShop later refunds.
        SaveDataMaps mapsData = SaveSystemMaps.LoadGame();

        SaveDataPerma permaData = SaveSystemPerma.LoadGame();

         // Only maps 2, 3 and 4 and the snake map are stored, so map5Bought keeps its scene value.
         map2Bought = mapsData.map2bought;

         map3Bought = mapsData.map3bought;

         map4SnakeBought = mapsData.mapSnakeBought;

         map4Bought = mapsData.map4bought;

        // Each perma field feeds one sh_ level. The buy methods write them back through
        // SaveSystemPerma.SaveGame in the same sequence, with the total last.
        sh_hp =permaData.shop_hp;
        sh_st = permaData.shop_stamina;
        sh_ar=permaData.shop_armor;
        sh_speed=permaData.shop_speed;
        sh_extralife=permaData.shop_extralife;
        sh_critdmg=permaData.shop_critdmg;
        sh_extraexp=permaData.shop_extraexp;
        sh_doublegold=permaData.shop_doublegold;
        sh_staminaregen=permaData.shop_staminaregen;

        sh_totalcoinsspent=permaData.shop_totalcoinsspent;



        // Startup always selects map 1, whatever selection was saved earlier, so the ticks below
        // match it; the other flags are cleared so Play loads only map 1.
        playermenuformoney.selectedMap1 = true;
        playermenuformoney.selectedMap2 = playermenuformoney.selectedMap3 = playermenuformoney.selectedMap4 = playermenuformoney.selectedMap4Snake = false;

        // Map 1 counts as owned from the start and has no purchase method or Buy button here.
        map1Bought = true;






        // Paints the same state selectMap1 paints, but without writing the selected-map save: map
        // 1's tick green and X gray, every other tick gray and X red.
        map1Tick.GetComponent<Image>().color = Color.green;

        map1X.GetComponent<Image>().color = Color.gray;


        map2Tick.GetComponent<Image>().color = Color.gray;

        map2X.GetComponent<Image>().color = Color.red;


        map3Tick.GetComponent<Image>().color = Color.gray;

        map3X.GetComponent<Image>().color = Color.red;




        map4SnakeTick.GetComponent<Image>().color = Color.gray;

        map4XSnake.GetComponent<Image>().color = Color.red;


        map4Tick.GetComponent<Image>().color = Color.gray;

        map4X.GetComponent<Image>().color = Color.red;

        // Level icons start in whatever color the scene gives them. Only levels 1 to 3 are painted
        // here, so level 0 leaves all icons as placed. For example, sh_hp 2 paints hplvl1 and
        // hplvl2 green and leaves hplvl3 untouched.
        if(sh_hp == 1)
        {
            hplvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_hp == 2)
        {
            hplvl1.GetComponent<Image>().color = Color.green;
            hplvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_hp == 3)
        {
            hplvl1.GetComponent<Image>().color = Color.green;
            hplvl2.GetComponent<Image>().color = Color.green;
            hplvl3.GetComponent<Image>().color = Color.green;
        }

        if(sh_st == 1)
        {
            stlvl1.GetComponent<Image>().color = Color.green;
        }
        else if(sh_st == 2)
        {
            stlvl1.GetComponent<Image>().color = Color.green;
            stlvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_st == 3)
        {
            stlvl1.GetComponent<Image>().color = Color.green;
            stlvl2.GetComponent<Image>().color = Color.green;
            stlvl3.GetComponent<Image>().color = Color.green;
        }





        if (sh_ar == 1)
        {
            arlvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_ar == 2)
        {
            arlvl1.GetComponent<Image>().color = Color.green;
            arlvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_ar == 3)
        {
            arlvl1.GetComponent<Image>().color = Color.green;
            arlvl2.GetComponent<Image>().color = Color.green;
            arlvl3.GetComponent<Image>().color = Color.green;
        }





        if (sh_speed == 1)
        {
            speedlvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_speed == 2)
        {
            speedlvl1.GetComponent<Image>().color = Color.green;
            speedlvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_speed == 3)
        {
            speedlvl1.GetComponent<Image>().color = Color.green;
            speedlvl2.GetComponent<Image>().color = Color.green;
            speedlvl3.GetComponent<Image>().color = Color.green;
        }





        // Extra life has a single level, so only the value 1 paints anything.
        if (sh_extralife == 1)
        {
            extralifelvl1.GetComponent<Image>().color = Color.green;
        }




        if (sh_critdmg == 1)
        {
            critdmglvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_critdmg == 2)
        {
            critdmglvl1.GetComponent<Image>().color = Color.green;
            critdmglvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_critdmg == 3)
        {
            critdmglvl1.GetComponent<Image>().color = Color.green;
            critdmglvl2.GetComponent<Image>().color = Color.green;
            critdmglvl3.GetComponent<Image>().color = Color.green;
        }



        // Extra exp tops out at two levels, so there is no third icon to paint.
        if(sh_extraexp == 1)
        {
            extraexplvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_extraexp == 2)
        {
            extraexplvl1.GetComponent<Image>().color = Color.green;
            extraexplvl2.GetComponent<Image>().color = Color.green;
        }





        // Double gold has a single level, so only the value 1 paints anything.
        if(sh_doublegold == 1)
        {
            doublegoldlvl1.GetComponent<Image>().color = Color.green;
        }




        if (sh_staminaregen == 1)
        {
            staminaregenlvl1.GetComponent<Image>().color = Color.green;
        }
        else if (sh_staminaregen == 2)
        {
            staminaregenlvl1.GetComponent<Image>().color = Color.green;
            staminaregenlvl2.GetComponent<Image>().color = Color.green;
        }
        else if (sh_staminaregen == 3)
        {
            staminaregenlvl1.GetComponent<Image>().color = Color.green;
            staminaregenlvl2.GetComponent<Image>().color = Color.green;
            staminaregenlvl3.GetComponent<Image>().color = Color.green;
        }

    }

    /// <summary>
    /// Awake runs before any Start, so Instance is set before Start methods that read it. A later
    /// MenuManager destroys its whole GameObject, not only this component, so other components on
    /// that object go with it.
    /// </summary>
    private void Awake()
    {
        // Singleton setup
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs every frame and reapplies state from fields rather than reacting to events, so a change
    /// to map flags or sh_ levels shows on the next frame. The buy methods charge the Cost field
    /// written here, so the price paid is the one for the level held when Update last ran.
    /// </summary>
    void Update()
    {

        // A bought map reveals its tick and X and hides its Buy button only while the map panel is
        // open. Nothing here reverses this, so the widgets stay as set after the panel closes.
        if (map2Bought == true && mapsbool == true)
        {
            map2Tick.SetActive(true);
            map2X.SetActive(true);

            map2Buy.SetActive(false);
        }

        if (map3Bought == true && mapsbool == true)
        {
            map3Tick.SetActive(true);
            map3X.SetActive(true);

            map3Buy.SetActive(false);
        }



        if (map4Bought == true && mapsbool == true)
        {
            map4Tick.SetActive(true);
            map4X.SetActive(true);

            map4Buy.SetActive(false);
        }

        // The snake polaroid follows map4SnakeBought every frame, independent of mapsbool.
        if (map4SnakeBought == true)
        {
            mapSnakePolaroid.SetActive(true);
        }else
        {
            mapSnakePolaroid.SetActive(false);
        }



        // Price ladder for hp: level 0 costs 20, level 1 costs 25, level 2 costs 30. At level 3
        // the text reads MAX and hpCost keeps its previous value, which is never charged because
        // buyhp refuses at 3. Reaching max costs 20 + 25 + 30 = 75.
        if(sh_hp == 0)
        {
            hpCost = 20;
            hptextcost.text = "COST: " + hpCost.ToString();
        }
        else if (sh_hp == 1)
        {
            hpCost = 25;
            hptextcost.text = "COST: " + hpCost.ToString();
        }
        else if (sh_hp == 2)
        {
            hpCost = 30;
            hptextcost.text = "COST: " + hpCost.ToString();
        }
        else if (sh_hp == 3)
        {
            hptextcost.text = "MAX";
        }

        // Stamina prices are 20, 25 and 30, so reaching level 3 costs 75 in total.
        if(sh_st == 0)
        {
            stCost = 20;
            sttextcost.text = "COST: " + stCost.ToString();
        }
        else if (sh_st == 1)
        {
            stCost = 25;
            sttextcost.text = "COST: " + stCost.ToString();
        }

        else if (sh_st == 2)
        {
            stCost = 30;
            sttextcost.text = "COST: " + stCost.ToString();
        }
        else if (sh_st == 3)
        {
            sttextcost.text = "MAX";
        }

        // Armor charges a flat 30 for any level except 3, so three purchases cost 90. Only exactly
        // 3 shows MAX.
        if (sh_ar != 3)
        {
            arCost = 30;
            artextcost.text = "COST: " + arCost.ToString();
        }
        else if (sh_ar == 3)
        {

            artextcost.text = "MAX";
        }

        // Speed prices are 15, 15 and 20, so reaching level 3 costs 50 in total.
        if (sh_speed == 0)
        {
            speedCost = 15;
            speedtextcost.text = "COST: " + speedCost.ToString();
        }
        else if (sh_speed == 1)
        {
            speedCost = 15;
            speedtextcost.text = "COST: " + speedCost.ToString();
        }
        else if (sh_speed == 2)
        {
            speedCost = 20;
            speedtextcost.text = "COST: " + speedCost.ToString();
        }
        else if (sh_speed == 3)
        {
            speedtextcost.text = "MAX";
        }

        

        // Extra life is one purchase at 200. Level 1 shows MAX and leaves extralifeCost unchanged.
        if (sh_extralife == 0)
        {
            extralifeCost = 200;
            extralifetextcost.text = "COST: " + extralifeCost.ToString();
        }else if (sh_extralife == 1)
        {
            extralifetextcost.text = "MAX";
        }





        // Crit damage prices are 30, 35 and 45, so reaching level 3 costs 110 in total.
        if(sh_critdmg == 0)
        {
            critdmgCost = 30;
            critdmgtextcost.text = "COST: " + critdmgCost.ToString();
        }
        else if(sh_critdmg == 1)
        {
            critdmgCost = 35;
            critdmgtextcost.text = "COST: " + critdmgCost.ToString();
        }

        else if(sh_critdmg == 2)
        {
            critdmgCost = 45;
            critdmgtextcost.text = "COST: " + critdmgCost.ToString();
        }
        else if(sh_critdmg == 3)
        {
            critdmgtextcost.text = "MAX";
        }




        // Extra exp prices are 50 and 55 and it caps at level 2, so reaching max costs 105.
        if (sh_extraexp == 0)
        {
            extraexpCost = 50;
            extraexptextcost.text = "COST: " + extraexpCost.ToString();
        }
        else if (sh_extraexp == 1)
        {
            extraexpCost = 55;
            extraexptextcost.text = "COST: " + extraexpCost.ToString();
        }
        else if (sh_extraexp == 2)
        {
            extraexptextcost.text = "MAX";
        }


        // Double gold is one purchase at 125, after which the text reads MAX.
        if (sh_doublegold == 0)
        {
            doublegoldCost = 125;
            doublegoldtextcost.text = "COST: " + doublegoldCost.ToString();
        }
        else if (sh_doublegold == 1)
        {
            doublegoldtextcost.text = "MAX";
        }



        // Stamina regen prices are 10, 15 and 20, so reaching level 3 costs 45 in total.
        if (sh_staminaregen == 0)
        {
            staminaregenCost = 10;
            staminaregentextcost.text = "COST: " + staminaregenCost.ToString();
        }
        else if (sh_staminaregen == 1)
        {
            staminaregenCost = 15;
            staminaregentextcost.text = "COST: " + staminaregenCost.ToString();
        }
        else if (sh_staminaregen == 2)
        {
            staminaregenCost = 20;
            staminaregentextcost.text = "COST: " + staminaregenCost.ToString();
        }
        else if (sh_staminaregen == 3)
        {
            staminaregentextcost.text = "MAX";
        }




    }

    /// <summary>
    /// Maps a string argument to an action. Matching is exact and case-sensitive, and unknown
    /// strings fall to default and do nothing. Maps, Shop, Options and Stats toggle their panel, so
    /// a second identical call closes it again.
    /// </summary>
    public void DoAction(string actionType)
    {
        switch (actionType)
        {
            case "Play":
                PlaythegoddamnGame();
                break;
            case "Maps":
                maps();
                break;
            case "Shop":
                shop();
                break;
            case "Options":
                options();
                break;
            case "Stats":
                runstats();
                break;
            case "Quit":
                // Application.Quit is ignored when running inside the Unity Editor.
                Application.Quit();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hands discordURL to the platform's URL handler. No check is made on the string first.
    /// </summary>
    public void OpenDiscord()
    {
        Application.OpenURL(discordURL);
    }

    public void ApplicationQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Checks each selected flag independently and asks SceneTransition to load the scene for every
    /// true one. Start and each selectMap method leave exactly one flag true, so one load is
    /// requested. Scene names are string literals and must match scenes in the build; the snake
    /// flag loads Map1Snakes.
    /// </summary>
    public void PlaythegoddamnGame()
    {
        if (playermenuformoney.selectedMap1 == true)
        {
            // FindObjectOfType searches the loaded scene at each call, so an active
            // SceneTransition must be present when Play is pressed.
            FindObjectOfType<SceneTransition>().LoadSceneClean("Map1");
        }

        if (playermenuformoney.selectedMap2 == true)
        {
            FindObjectOfType<SceneTransition>().LoadSceneClean("Map2");
        }

        if (playermenuformoney.selectedMap3 == true)
        {
            FindObjectOfType<SceneTransition>().LoadSceneClean("Map3");
        }

        if (playermenuformoney.selectedMap4 == true)
        {
            FindObjectOfType<SceneTransition>().LoadSceneClean("Map4");
        }

        if (playermenuformoney.selectedMap4Snake == true)
        {
            FindObjectOfType<SceneTransition>().LoadSceneClean("Map1Snakes");
        }



    }





    /// <summary>
    /// Every selectMap method follows the same pattern. It paints the chosen map's tick green and X
    /// gray, paints the other four maps' ticks gray and Xs red, and sets its own flag alone in
    /// playermenuformoney. It then persists all five flags through SaveSystemSelectedMaps. The
    /// method does not read the map's Bought flag.
    /// </summary>
    public void selectMap1()
    {
        map1Tick.GetComponent<Image>().color = Color.green;

        map1X.GetComponent<Image>().color = Color.gray;


        map2Tick.GetComponent<Image>().color = Color.gray;

        map2X.GetComponent<Image>().color = Color.red;


        map3Tick.GetComponent<Image>().color = Color.gray;

        map3X.GetComponent<Image>().color = Color.red;


        map4Tick.GetComponent<Image>().color = Color.gray;

        map4X.GetComponent<Image>().color = Color.red;



        map4SnakeTick.GetComponent<Image>().color = Color.gray;

        map4XSnake.GetComponent<Image>().color = Color.red;

        playermenuformoney.selectedMap1 = true;
        playermenuformoney.selectedMap2 = false;
        playermenuformoney.selectedMap3 = false;
        playermenuformoney.selectedMap4 = false;
        playermenuformoney.selectedMap4Snake = false;

        // The arguments go in the order map 1, map 2, map 3, map 4, snake in all five selectMap
        // methods. Keep that order when adding a map.
        SaveSystemSelectedMaps.SaveGame(playermenuformoney.selectedMap1, playermenuformoney.selectedMap2, playermenuformoney.selectedMap3, playermenuformoney.selectedMap4, playermenuformoney.selectedMap4Snake);
    }

    /// <summary>
    /// Selects map 2, which Play loads as Map2.
    /// </summary>
    public void selectMap2()
    {
        map2Tick.GetComponent<Image>().color = Color.green;

        map2X.GetComponent<Image>().color = Color.gray;

        map3Tick.GetComponent<Image>().color = Color.gray;

        map3X.GetComponent<Image>().color = Color.red;

        map1Tick.GetComponent<Image>().color = Color.gray;

        map1X.GetComponent<Image>().color = Color.red;


        map4Tick.GetComponent<Image>().color = Color.gray;

        map4X.GetComponent<Image>().color = Color.red;



        map4SnakeTick.GetComponent<Image>().color = Color.gray;

        map4XSnake.GetComponent<Image>().color = Color.red;

        playermenuformoney.selectedMap2 = true;
        playermenuformoney.selectedMap1 = false;
        playermenuformoney.selectedMap3 = false;
        playermenuformoney.selectedMap4 = false;
        playermenuformoney.selectedMap4Snake = false;

        SaveSystemSelectedMaps.SaveGame(playermenuformoney.selectedMap1, playermenuformoney.selectedMap2, playermenuformoney.selectedMap3, playermenuformoney.selectedMap4, playermenuformoney.selectedMap4Snake);
    }


    /// <summary>
    /// Selects map 3, which Play loads as Map3.
    /// </summary>
    public void selectMap3()
    {
        map3Tick.GetComponent<Image>().color = Color.green;

        map3X.GetComponent<Image>().color = Color.gray;

        map1Tick.GetComponent<Image>().color = Color.gray;

        map1X.GetComponent<Image>().color = Color.red;

        map2Tick.GetComponent<Image>().color = Color.gray;

        map2X.GetComponent<Image>().color = Color.red;


        map4Tick.GetComponent<Image>().color = Color.gray;

        map4X.GetComponent<Image>().color = Color.red;

        map4SnakeTick.GetComponent<Image>().color = Color.gray;

        map4XSnake.GetComponent<Image>().color = Color.red;

        playermenuformoney.selectedMap3 = true;
        playermenuformoney.selectedMap1 = false;
        playermenuformoney.selectedMap2 = false;
        playermenuformoney.selectedMap4 = false;
        playermenuformoney.selectedMap4Snake = false;

        SaveSystemSelectedMaps.SaveGame(playermenuformoney.selectedMap1, playermenuformoney.selectedMap2, playermenuformoney.selectedMap3, playermenuformoney.selectedMap4, playermenuformoney.selectedMap4Snake);
    }


    /// <summary>
    /// Selects map 4, which Play loads as Map4.
    /// </summary>
    public void selectMap4()
    {
        map4Tick.GetComponent<Image>().color = Color.green;

        map4X.GetComponent<Image>().color = Color.gray;

        map3Tick.GetComponent<Image>().color = Color.gray;

        map3X.GetComponent<Image>().color = Color.red;

        map1Tick.GetComponent<Image>().color = Color.gray;

        map1X.GetComponent<Image>().color = Color.red;


        map2Tick.GetComponent<Image>().color = Color.gray;

        map2X.GetComponent<Image>().color = Color.red;

        map4SnakeTick.GetComponent<Image>().color = Color.gray;

        map4XSnake.GetComponent<Image>().color = Color.red;

        playermenuformoney.selectedMap4 = true;
        playermenuformoney.selectedMap3 = false;
        playermenuformoney.selectedMap1 = false;
        playermenuformoney.selectedMap2 = false;
        playermenuformoney.selectedMap4Snake = false;

        SaveSystemSelectedMaps.SaveGame(playermenuformoney.selectedMap1, playermenuformoney.selectedMap2, playermenuformoney.selectedMap3, playermenuformoney.selectedMap4, playermenuformoney.selectedMap4Snake);



    }

    /// <summary>
    /// Selects the snake variant, whose scene is Map1Snakes. It uses the same recolor and save
    /// pattern as selectMap1, with the snake tick and X as the chosen pair.
    /// </summary>
    public void selectMap4Sanke()
    {
        map4SnakeTick.GetComponent<Image>().color = Color.green;

        map4XSnake.GetComponent<Image>().color = Color.gray;

        map4Tick.GetComponent<Image>().color = Color.gray;

        map4X.GetComponent<Image>().color = Color.red;

        map3Tick.GetComponent<Image>().color = Color.gray;

        map3X.GetComponent<Image>().color = Color.red;

        map1Tick.GetComponent<Image>().color = Color.gray;

        map1X.GetComponent<Image>().color = Color.red;


        map2Tick.GetComponent<Image>().color = Color.gray;

        map2X.GetComponent<Image>().color = Color.red;

        playermenuformoney.selectedMap4Snake = true;
        playermenuformoney.selectedMap4 = false;
        playermenuformoney.selectedMap3 = false;
        playermenuformoney.selectedMap1 = false;
        playermenuformoney.selectedMap2 = false;

        SaveSystemSelectedMaps.SaveGame(playermenuformoney.selectedMap1, playermenuformoney.selectedMap2, playermenuformoney.selectedMap3, playermenuformoney.selectedMap4, playermenuformoney.selectedMap4Snake);
    }








    /// <summary>
    /// Toggle. When stats is closed, it opens stats and closes the other three panels along with
    /// their flags; when stats is open, it closes only stats. Closing the map panel here also stops
    /// Update from revealing bought-map widgets.
    /// </summary>
    public void runstats()
    {
        if (statsbool == false)
        {
            statsMenu.SetActive(true);
            statsbool = true;

            shopMenu.SetActive(false);
            shopbool = false;

            optionsMenu.SetActive(false);
            optionsbool = false;

            selectmapMenu.SetActive(false);
            mapsbool = false;
        }
        else
        {
            statsMenu.SetActive(false);
            statsbool = false;
        }
    }


    /// <summary>
    /// Same toggle pattern for the options panel. Opening it closes stats, maps and shop; closing
    /// it touches only options.
    /// </summary>
    public void options()
    {
        if (optionsbool == false)
        {

            statsMenu.SetActive(false);
            statsbool = false;

            selectmapMenu.SetActive(false);
            mapsbool = false;

            shopMenu.SetActive(false);
            shopbool = false;


            optionsMenu.SetActive(true);
            optionsbool = true;
        }
        else
        {
            optionsMenu.SetActive(false);
            optionsbool = false;
        }
    }


    /// <summary>
    /// Opening sets mapsbool, which lets Update reveal ticks and Xs and hide Buy buttons for bought
    /// maps from the next frame on.
    /// </summary>
    public void maps()
    {
        if (mapsbool == false)
        {
            statsMenu.SetActive(false);
            statsbool = false;

            optionsMenu.SetActive(false);
            optionsbool = false;

            shopMenu.SetActive(false);
            shopbool = false;

            selectmapMenu.SetActive(true);
            mapsbool = true;
        }
        else
        {
            selectmapMenu.SetActive(false);
            mapsbool = false;
        }
    }


    /// <summary>
    /// Same toggle pattern for the shop panel, whose Cost texts Update refreshes every frame
    /// whether or not the panel is open.
    /// </summary>
    public void shop()
    {
        if (shopbool == false)
        {
            statsMenu.SetActive(false);
            statsbool = false;

            optionsMenu.SetActive(false);
            optionsbool = false;

            selectmapMenu.SetActive(false);
            mapsbool = false;

            shopMenu.SetActive(true);
            shopbool = true;
        }
        else
        {
            shopMenu.SetActive(false);
            shopbool = false;
        }
    }

 

    /// <summary>
    /// Reloads the coin record on every call instead of caching it, so the balance comes from the
    /// latest save. With 45 coins the check passes, the balance becomes 15 and is written to
    /// savefile.json under persistentDataPath, coinageload shows 15, and the four stored map flags
    /// are saved. With fewer than 30 coins nothing changes and nothing is written.
    /// </summary>
    public void buymap2()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (PlayerData.s_coinage >= 30)
        {
            map2Bought = true;
            PlayerData.s_coinage -= 30;

            // Convert back to JSON
            string jsonAgain = JsonUtility.ToJson(PlayerData);

            // Write to file
            System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);

            // Mirrors the new balance so the player menu can show it without reloading the file.
            playermenuformoney.coinageload = PlayerData.s_coinage;

            Debug.Log("new coins" + PlayerData.s_coinage.ToString());


            // SaveSystemMaps stores all four flags together, so the current values of the other
            // three are written along with the new one.
            SaveSystemMaps.SaveGame(map2Bought, map3Bought, map4SnakeBought, map4Bought);
        }
    }

    /// <summary>
    /// Same flow as buymap2 for map 3, also at 30 coins. Exactly 30 coins passes the check and
    /// leaves a balance of 0.
    /// </summary>
    public void buymap3()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (PlayerData.s_coinage >= 30)
        {
            map3Bought = true;
            PlayerData.s_coinage -= 30;

            // Convert back to JSON
            string jsonAgain = JsonUtility.ToJson(PlayerData);

            // Write to file
            System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);

            playermenuformoney.coinageload = PlayerData.s_coinage;

            Debug.Log("new coins" + PlayerData.s_coinage.ToString());


            SaveSystemMaps.SaveGame(map2Bought, map3Bought, map4SnakeBought, map4Bought);
        }
    }

    /// <summary>
    /// Same flow as buymap2 for map 4 at 40 coins. With 55 coins the balance becomes 15.
    /// </summary>
    public void buymap4()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (PlayerData.s_coinage >= 40)
        {
            map4Bought = true;
            PlayerData.s_coinage -= 40;

            // Convert back to JSON
            string jsonAgain = JsonUtility.ToJson(PlayerData);

            // Write to file
            System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);

            playermenuformoney.coinageload = PlayerData.s_coinage;

            Debug.Log("new coins" + PlayerData.s_coinage.ToString());

            SaveSystemMaps.SaveGame(map2Bought, map3Bought, map4SnakeBought, map4Bought);
        }
    }

    /// <summary>
    /// Same flow as buymap2 with its own threshold. The map save call passes the same four stored
    /// flags as the other map purchases.
    /// </summary>
    public void buymap5()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (PlayerData.s_coinage >= 99999999)
        {
            map5Bought = true;
            PlayerData.s_coinage -= 99999999;

            // Convert back to JSON
            string jsonAgain = JsonUtility.ToJson(PlayerData);

            // Write to file
            System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);

            playermenuformoney.coinageload = PlayerData.s_coinage;

            Debug.Log("new coins" + PlayerData.s_coinage.ToString());

            SaveSystemMaps.SaveGame(map2Bought, map3Bought, map4SnakeBought, map4Bought);
        }
    }

    /// <summary>
    /// Only writes a log line and changes no state.
    /// </summary>
    public void buymap5Placehodlder()
{
        Debug.Log("boohoo");
}







    /// <summary>
    /// Marks the snake map owned in memory when the save says it is not owned yet, then saves all
    /// four map flags either way. No coins are charged. If the save already shows it owned, the
    /// current in-memory flag is written back unchanged.
    /// </summary>
    public void snakeMapUnlockSave()
    {
        SaveDataMaps mapsData = SaveSystemMaps.LoadGame();

        if(mapsData.mapSnakeBought == false)
        {
            map4SnakeBought = true;
        }
       
        SaveSystemMaps.SaveGame(map2Bought, map3Bought, map4SnakeBought, map4Bought);
    }




    /// <summary>
    /// Two guards apply: the level must be below 3, and the balance must be at least hpCost, the
    /// price Update set for the current level. For example, at level 1 with 40 coins and hpCost 25,
    /// the level becomes 2, the balance 15, the total spent rises by 25, and hplvl2 turns green.
    /// The coin file and the perma save are two separate writes on each purchase.
    /// </summary>
    public void buyhp()
    {
        SaveData PlayerData = SaveSystem.LoadGame();

        if(sh_hp<3)
        {
            if (PlayerData.s_coinage >= hpCost)
            {
                // The level rises before the deduction, but hpCost still holds the old level's
                // price because Update has not run since. The charge therefore matches the price
                // that was displayed.
                sh_hp++;



                PlayerData.s_coinage -= hpCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                // resetAllShop refunds this running total in full, so each purchase must add
                // exactly what it deducted.
                sh_totalcoinsspent += hpCost;



                // Writes all nine levels plus the total at once, in the same sequence Start reads
                // them back.
                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg,sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);





                // Only the newly reached icon is painted, because the lower icons are already
                // green from Start or earlier purchases.
                if (sh_hp == 1)
                {
                    hplvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_hp == 2)
                {
                    hplvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_hp == 3)
                {
                    hplvl3.GetComponent<Image>().color = Color.green;
                }
                
            }
        }


    }

    /// <summary>
    /// Same flow as buyhp for stamina, with Update's prices 20, 25 and 30 and a cap of 3. For
    /// example, level 0 with 20 coins becomes level 1 with a balance of 0, and stlvl1 turns green.
    /// </summary>
    public void buyst()
    {
        SaveData PlayerData = SaveSystem.LoadGame();

        if (sh_st < 3)
        {
            if (PlayerData.s_coinage >= stCost)
            {
                sh_st++;



                PlayerData.s_coinage -= stCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;


                sh_totalcoinsspent += stCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);




                if (sh_st == 1)
                {
                    stlvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_st == 2)
                {
                    stlvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_st == 3)
                {
                    stlvl3.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as buyhp for armor, at a flat 30 per level with a cap of 3. With 29 coins the
    /// check fails and nothing is written; with 65 coins one purchase leaves 35.
    /// </summary>
    public void buyar()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (sh_ar < 3)
        {
            if (PlayerData.s_coinage >= arCost)
            {
                sh_ar++;



                PlayerData.s_coinage -= arCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += arCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);




                if (sh_ar == 1)
                {
                    arlvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_ar == 2)
                {
                    arlvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_ar == 3)
                {
                    arlvl3.GetComponent<Image>().color = Color.green;
                }
            }
        }

    }

    /// <summary>
    /// Same flow as buyhp for speed, with prices 15, 15 and 20 and a cap of 3. For example, level 1
    /// with 15 coins becomes level 2 with a balance of 0, and speedlvl2 turns green.
    /// </summary>
    public void buyspeed()
    {
        SaveData PlayerData = SaveSystem.LoadGame();

        if (sh_speed < 3)
        {
            if (PlayerData.s_coinage >= speedCost)
            {
                sh_speed++;



                PlayerData.s_coinage -= speedCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += speedCost;


                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);








                if (sh_speed == 1)
                {
                    speedlvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_speed == 2)
                {
                    speedlvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_speed == 3)
                {
                    speedlvl3.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Single-level upgrade: the guard allows only level 0, and the price is 200. After one
    /// purchase Update shows MAX and further calls do nothing.
    /// </summary>
    public void buyextralife()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (sh_extralife < 1)
        {
            if (PlayerData.s_coinage >= extralifeCost)
            {
                sh_extralife++;



                PlayerData.s_coinage -= extralifeCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += extralifeCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);




                if (sh_extralife == 1)
                {
                    extralifelvl1.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as buyhp for crit damage, with prices 30, 35 and 45. For example, level 2 with 50
    /// coins becomes level 3 with a balance of 5, critdmglvl3 turns green, and Update then shows
    /// MAX.
    /// </summary>
    public void buycritdmg()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (sh_critdmg < 3)
        {
            if (PlayerData.s_coinage >= critdmgCost)
            {
                sh_critdmg++;



                PlayerData.s_coinage -= critdmgCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += critdmgCost;


                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);











                if (sh_critdmg == 1)
                {
                    critdmglvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_critdmg == 2)
                {
                    critdmglvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_critdmg == 3)
                {
                    critdmglvl3.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Two-level upgrade priced 50 and then 55, with the guard below 2. For example, level 1 with
    /// 60 coins becomes level 2 with 5 left and extraexplvl2 green.
    /// </summary>
    public void buyextraexp()
    {
        SaveData PlayerData = SaveSystem.LoadGame();

        if (sh_extraexp < 2)
        {
            if (PlayerData.s_coinage >= extraexpCost)
            {
                sh_extraexp++;



                PlayerData.s_coinage -= extraexpCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += extraexpCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);






                if (sh_extraexp == 1)
                {
                    extraexplvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_extraexp == 2)
                {
                    extraexplvl2.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Single-level upgrade at 125. After it succeeds, the level stays at 1 and later calls stop at
    /// the guard.
    /// </summary>
    public void buydoublegold()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (sh_doublegold < 1)
        {
            if (PlayerData.s_coinage >= doublegoldCost)
            {
                sh_doublegold++;



                PlayerData.s_coinage -= doublegoldCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += doublegoldCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);






                if (sh_doublegold == 1)
                {
                    doublegoldlvl1.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as buyhp for stamina regen, with prices 10, 15 and 20 and a cap of 3. Reaching max
    /// from 0 costs 45 and adds 45 to the total spent.
    /// </summary>
    public void buystaminaregen()
    {
        SaveData PlayerData = SaveSystem.LoadGame();


        if (sh_staminaregen < 3)
        {
            if (PlayerData.s_coinage >= staminaregenCost)
            {
                sh_staminaregen++;



                PlayerData.s_coinage -= staminaregenCost;

                string jsonAgain = JsonUtility.ToJson(PlayerData);

                // Write to file
                System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
                playermenuformoney.coinageload = PlayerData.s_coinage;

                sh_totalcoinsspent += staminaregenCost;

                SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
                    , sh_totalcoinsspent);



                if (sh_staminaregen == 1)
                {
                    staminaregenlvl1.GetComponent<Image>().color = Color.green;
                }
                else if (sh_staminaregen == 2)
                {
                    staminaregenlvl2.GetComponent<Image>().color = Color.green;
                }
                else if (sh_staminaregen == 3)
                {
                    staminaregenlvl3.GetComponent<Image>().color = Color.green;
                }
            }
        }
    }

    /// <summary>
    /// Refunds every coin spent on upgrades and sets all nine levels to 0. For example, hp bought
    /// to level 2 (20 + 25) plus double gold (125) gives a total of 170, so a balance of 10 becomes
    /// 180. The levels are zeroed before both saves and before resetAllIcons, so all three see
    /// level 0. With nothing bought, the refund adds 0.
    /// </summary>
    public void resetAllShop()
    {
        SaveDataPerma permaData = SaveSystemPerma.LoadGame();


        SaveData PlayerData = SaveSystem.LoadGame(); 
        // The refund uses the saved total rather than sh_totalcoinsspent. The two agree because
        // each purchase saves the total right away.
        PlayerData.s_coinage += permaData.shop_totalcoinsspent;

        sh_totalcoinsspent = 0;
        sh_hp = 0;
        sh_st = 0;
        sh_ar = 0;
        sh_speed = 0;
        sh_extralife = 0;
        sh_critdmg = 0;
        sh_extraexp = 0;
        sh_doublegold = 0;
        sh_staminaregen = 0;

       


        // Convert back to JSON
        string jsonAgain = JsonUtility.ToJson(PlayerData);

        // Write to file
        System.IO.File.WriteAllText(Application.persistentDataPath + "/savefile.json", jsonAgain);
        // Mirrors the refunded balance into the player menu.
        playermenuformoney.coinageload = PlayerData.s_coinage;




        // Persists the zeroed levels and the zeroed total, so a second reset refunds nothing.
        SaveSystemPerma.SaveGame(sh_hp, sh_st, sh_ar, sh_speed, sh_extralife, sh_critdmg, sh_extraexp, sh_doublegold, sh_staminaregen
            , sh_totalcoinsspent);


        // The icons must be repainted here because the green painted by Start and the buy methods
        // is never reverted anywhere else.
        resetAllIcons();

    }


    /// <summary>
    /// Paints level icons dark gray (RGB 72, 72, 72, fully opaque) for each upgrade below its cap.
    /// After resetAllShop every level is 0, so every icon turns gray; an upgrade at its cap keeps
    /// its icons as they are.
    /// </summary>
    public void resetAllIcons()
    {
        if (sh_hp < 3)
        {
            hplvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            hplvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            hplvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_st < 3)
        {
            stlvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            stlvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            stlvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_ar < 3)
        {
            arlvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            arlvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            arlvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_speed < 3)
        {
            speedlvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            speedlvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            speedlvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_extralife < 1)
        {
            extralifelvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_critdmg < 3)
        {
            critdmglvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            critdmglvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            critdmglvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_extraexp < 2)
        {
            extraexplvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            extraexplvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_doublegold < 1)
        {
            doublegoldlvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }

        if (sh_staminaregen < 3)
        {
            staminaregenlvl1.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            staminaregenlvl2.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
            staminaregenlvl3.GetComponent<Image>().color = new Color32(72, 72, 72, 255);
        }





    }











}
