/*
 * Builds a whole map scene in code from one map name: the player with its child anchors, camera
 * rig, background, HUD, upgrade panel, zombie prefabs and spawner, and the world obstacles and
 * objective. One Pickups instance is created early and passed to Weapons, Zombies and World, so
 * every drop and effect refers to the same prefab objects. The map name only changes the choices
 * made in Zombies. Build must run in its fixed order, because later steps read the PlayerClass,
 * its child transforms and the pickups made earlier.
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
    /// One builder for the five maps (Map1, Map2, Map3, Map4, Map1Snakes): the player, HUD,
    /// upgrade panel, zombies, pickups, weapons and world, wired as their scene files would be.
    /// Map4's fast zombie teleports and its ranged one is the cube shooter; Map1Snakes' normal
    /// zombie is the snake.
    /// </summary>
    public static class MapScene
    {
        /// <summary>
        /// The layer rocks are put on. World also turns it into a mask: 1 &lt;&lt; 8 = 256.
        /// </summary>
        public const int ObstacleLayer = 8;

        /// <summary>
        /// EventSystem and InputDetector come first; the Canvas made below is the parent of both
        /// the HUD and the upgrade panel.
        /// </summary>
        public static void Build(string map)
        {
            Obj("EventSystem").AddComponent<EventSystem>();
            Obj("InputDetector").AddComponent<InputDetector>();
            Transform canvas = Ui("Canvas", null).transform;

            GameObject player = PlayerBody("Player");
            PlayerClass p = player.AddComponent<PlayerClass>();
            p.source = player.AddComponent<AudioSource>();
            // The stats are set right after PlayerClass is added, before any other object gets a
            // reference to the player.
            SetPlayerValues(p);

            GameObject rig = Obj("CameraRig", null, 0, 0);
            // Obj places objects at z 0, so the rig's z of -10 has to be set afterwards.
            rig.transform.localPosition = new Vector3(0, 0, -10);
            CamForPlayer follow = rig.AddComponent<CamForPlayer>();
            follow.target = player;
            follow.offset = new Vector3(0, 0, 10);
            follow.speed = 15f;
            follow.cam = MainCamera(rig.transform);
            // MainCamera itself offsets the camera to local z -10. Resetting it to zero here stops
            // it from stacking with the rig's -10 into a world z of -20.
            follow.cam.transform.localPosition = Vector3.zero;
            // CameraShake goes on the camera object, not on the rig that CamForPlayer moves.
            follow.cam.gameObject.AddComponent<CameraShake>();

            GameObject bg = Obj("Background");
            Sprite(bg, new Color(0.2f, 0.25f, 0.2f));
            InfiniteBackground ib = bg.AddComponent<InfiniteBackground>();
            ib.player = player.transform;
            // Tiles are 20 units square on both axes.
            ib.tileSizeX = ib.tileSizeY = 20f;
            // The light is not parented to the player; its followPlayer component is given the
            // player as its target.
            SpriteObj("PlayerLight", new Color(1f, 1f, 0.8f, 0.3f)).AddComponent<followPlayer>().target = player;

            Transform t = player.transform;
            // The three fire points sit 0.6 ahead of the player: one centred and two offset by 0.3
            // to either side.
            p.firepoint1 = Obj("Firepoint1", t, 0, 0.6f).transform;
            p.firepoint2 = Obj("Firepoint2", t, -0.3f, 0.6f).transform;
            p.firepoint3 = Obj("Firepoint3", t, 0.3f, 0.6f).transform;
            // The four archer anchors sit on the diagonals at ±0.5, each turned about Z by 0, -90,
            // 90 or 180 degrees.
            p.ArcherPos1 = Pointing("ArcherPos1", t, 0.5f, 0.5f, 0);
            p.ArcherPos2 = Pointing("ArcherPos2", t, 0.5f, -0.5f, -90);
            p.ArcherPos3 = Pointing("ArcherPos3", t, -0.5f, 0.5f, 90);
            p.ArcherPos4 = Pointing("ArcherPos4", t, -0.5f, -0.5f, 180);
            p.poisionCloudSpawn = Obj("PoisonSpawn", t).transform;
            p.ratSprayspawn = Obj("RatSpraySpawn", t, 0, 0.6f).transform;
            // Child trigger of radius 3, tagged EXPCOLLIDER; the player keeps a reference to the
            // collider itself rather than to the object.
            GameObject radius = Obj("ExpRadius", t);
            radius.tag = "EXPCOLLIDER";
            p.expPuRadObj = Circle(radius, 3f, true);

            // Built once here and shared, so weapons, zombies, chests and the rat all drop the
            // same prefab objects.
            Pickups pk = new Pickups();
            // Uses the same spook builder as the warning scene.
            GameObject spook = Scenes.SpookPrefab();
            p.jumpSPObj = spook;
            p.jumpClip = Clip("jump");
            p.upgradeClip = Clip("upgrade");
            p.golcoinClip = Clip("coin");
            p.hurtClip = Clip("hurt");

            // The extra-life object is a child of the player. Its kill zone is a separate radius 5
            // trigger made into a prefab, and so are the two heart sprites.
            GameObject life = Obj("ExtraLife", t);
            ExtraLifeTrigger elt = life.AddComponent<ExtraLifeTrigger>();
            elt.clip = life.AddComponent<AudioSource>();
            elt.rotateSpeed = 180f;
            GameObject kill = Obj("KillZone");
            Circle(kill, 5f, true);
            kill.AddComponent<extralifedmg>();
            elt.killzone = Prefab(kill);
            elt.heartFull = Prefab(SpriteObj("HeartFull", Color.red));
            elt.heartbreak = Prefab(SpriteObj("HeartBreak", Color.red));
            p.lifeTrigger = elt;

            // Weapons gets the fully configured player and the shared pickups before the HUD and
            // upgrade panel are wired to it.
            Weapons.Build(p, pk);
            Hud(canvas, p);
            UpgradePanel(canvas, p);
            Zombies(map, player, pk);
            World(player, pk);
            // Achievements is built last and points at the same PlayerClass.
            Obj("Achievements").AddComponent<Achievements>().playerAchivements = p;
        }

        static Transform Pointing(string name, Transform parent, float x, float y, float angle)
        {
            Transform tr = Obj(name, parent, x, y).transform;
            tr.localRotation = Quaternion.Euler(0, 0, angle);
            return tr;
        }

        public static GameObject SpriteObj(string name, Color color)
        {
            GameObject g = Obj(name);
            Sprite(g, color);
            return g;
        }

        /// <summary>Inspector values: base stats and the weapons' speeds, spreads, cooldowns and lifetimes.</summary>
        static void SetPlayerValues(PlayerClass p)
        {
            // Each chained assignment starts the current value at its maximum: 100 health, 10
            // armour, 100 stamina.
            p.health = p.maxHealth = 100f;
            p.armour = p.maxArmour = 10f;
            p.stamina = p.maxStamina = 100f;
            p.staminaDrain = 25f;
            p.staminaRegen = 5f;
            // The current speed starts equal to the walking base of 4. Sprint is 6.5 and fast walk
            // is 8.
            p.walkingSpeedOg = p.speed = 4f;
            p.sprintSpeedOg = 6.5f;
            p.fastWalkingSpeedOg = 8f;
            p.level = 1f;
            // A new run starts at level 1 with 1000 exp needed to reach the next level.
            p.expToLevel = 1000f;
            p.hurtCooldown = 0.2f;
            // Each weapon line sets speed, spread, time between shots and lifetime in that order,
            // plus any timer that weapon has of its own.
            p.bulletSpeed = 15f; p.spread = 0.05f; p.timeBetweenShooting = 1f; p.bulletLifeTime = 2f;
            p.FlameThrowerSpeed = 8f; p.FlameThrowerspread = 0.2f; p.FlameThrowertimeBetweenShooting = 0.3f; p.FlameThrowerbulletLifeTime = 0.7f;
            p.RayGunSpeed = 10f; p.RayGunspread = 0.05f; p.RayGuntimeBetweenShooting = 1.5f; p.RayGunbulletLifeTime = 2f; p.RayGunSplashDeleteTimer = 1f;
            p.ElectricLuncherSpeed = 2f; p.ElectricLuncherspread = 0.05f; p.ElectricLunchertimeBetweenShooting = 2.5f;
            p.ElectricLuncherbulletLifeTime = 3f; p.ElectricLuncherDmgOverTime = 0.3f;
            // A spread of 0 for the rail gun.
            p.RailGunSpeed = 25f; p.RailGunspread = 0f; p.RailGuntimeBetweenShooting = 2f; p.RailGunbulletLifeTime = 1.5f;
            p.HommingMissileSpeed = 8f; p.HommingMissileRotateSpeed = 180f; p.HommingMissiletimeBetweenShooting = 2f; p.HommingMissilebulletLifeTime = 4f;
            p.FireworkGunSpeed = 10f; p.FireworkGunspread = 0.1f; p.FireworkGuntimeBetweenShooting = 1.5f; p.FireworkGunbulletLifeTime = 1.5f; p.FireworkGunDeleteTimer = 0.5f;
            p.LavaGunSpeed = 8f; p.LavaGunspread = 0.1f; p.LavaGuntimeBetweenShooting = 2f; p.LavaGunLifeTime = 1.5f;
            p.ArchersSpeed = 12f; p.Archersspread = 0.05f; p.ArcherstimeBetweenShooting = 1.5f; p.ArchersLifeTime = 2f;
            p.poisionCloudSpawnInterval = 2f; p.poisionCloudParticleLifetime = 3f; p.poisionCloudDmgOverTime = 0.5f;
            p.ratSpraySpawnInterval = 2f; p.ratSprayParticleLifetime = 2f;
        }

        /// <summary>The drops, power-ups and the rat that zombies and chests hand out.</summary>
        public class Pickups
        {
            /// <summary>
            /// Each field holds one prefab, assigned once in the constructor.
            /// </summary>
            public GameObject Orb, Health, Coin, FastWalk, Magnet, DeathFx, SplashFx, Rat;

            /// <summary>
            /// Orb is built before Rat because the rat drops it. DeathFx is also built before Rat,
            /// which uses it for its death particles.
            /// </summary>
            public Pickups()
            {
                Orb = Pickup("ExpOrb", new Color(0.3f, 0.6f, 1f));
                Orb.AddComponent<Exp>();
                Orb.AddComponent<expToPlayer>().speed = 5f;
                Health = Pickup("HealthPack", Color.red);
                // global:: is needed because this class has a field named Health, which would
                // otherwise shadow the component type.
                Health.AddComponent<global::Health>();
                Coin = Pickup("Coin", new Color(1f, 0.85f, 0f));
                Coin.AddComponent<coinage>().coin = 1;
                // Power-ups skip the Pickup helper: they get no Rigidbody2D and use a larger 0.5
                // trigger. Each lasts 15 and starts flickering at 5.
                FastWalk = SpriteObj("FastWalkPickup", Color.white);
                Circle(FastWalk, 0.5f, true);
                FastWalkingPickup fw = FastWalk.AddComponent<FastWalkingPickup>();
                // Sprite returned a component that was not kept, so the renderer is fetched back
                // from the object.
                fw.lifetime = 15f; fw.flickerStartTime = 5f; fw.sprite = FastWalk.GetComponent<SpriteRenderer>();
                Prefab(FastWalk);
                Magnet = SpriteObj("MagnetPickup", Color.white);
                Circle(Magnet, 0.5f, true);
                magnetscript ms = Magnet.AddComponent<magnetscript>();
                ms.lifetime = 15f; ms.flickerStartTime = 5f; ms.sprite = Magnet.GetComponent<SpriteRenderer>();
                Prefab(Magnet);
                DeathFx = Effect("DeathParticles", 1f);
                SplashFx = Effect("SplashParticles", 0.5f);
                Rat = SpriteObj("Rat", Color.gray);
                ratmoving rm = Rat.AddComponent<ratmoving>();
                rm.sprite = Rat.GetComponent<SpriteRenderer>();
                rm.deathParticlesObj = DeathFx;
                // The rat spawns its death particles at its own transform.
                rm.deathParticleSpawn = Rat.transform;
                rm.expDrop = Orb;
                Prefab(Rat);
            }

            /// <summary>
            /// Shared shape of a drop: a sprite, a Rigidbody2D with drag 4, a 0.3 trigger, and
            /// finally a prefab.
            /// </summary>
            static GameObject Pickup(string name, Color color)
            {
                GameObject g = SpriteObj(name, color);
                Body(g, 4f);
                Circle(g, 0.3f, true);
                return Prefab(g);
            }

            /// <summary>
            /// global:: selects the top-level Destroy component, which is given the effect's
            /// lifetime in destroyAfter, for example 1 for DeathFx and 0.5 for SplashFx.
            /// </summary>
            public static GameObject Effect(string name, float life)
            {
                GameObject g = SpriteObj(name, Color.white);
                g.AddComponent<global::Destroy>().destroyAfter = life;
                return Prefab(g);
            }
        }

        static void Hud(Transform canvas, PlayerClass p)
        {
            Transform hud = Ui("HUD", canvas).transform;
            // UiPlayerBars gets a slider paired with a text for each of health, armour, stamina
            // and exp, plus the level text and the extra-life heart image.
            UiPlayerBars bars = Ui("Bars", hud).AddComponent<UiPlayerBars>();
            bars.player = p;
            bars.sliderHealth = Bar("HealthBar", hud); bars.healthText = Text("Health", hud);
            bars.sliderArmour = Bar("ArmourBar", hud); bars.armourText = Text("Armour", hud);
            bars.sliderStamina = Bar("StaminaBar", hud); bars.staminaText = Text("Stamina", hud);
            bars.sliderExp = Bar("ExpBar", hud); bars.expText = Text("Exp", hud);
            bars.playerLevelText = Text("Level", hud);
            bars.extralifeImg = Img("ExtraLifeHeart", hud, Color.red).gameObject;
            SurvivalTimer timer = Ui("Timer", hud).AddComponent<SurvivalTimer>();
            // The timer's text sits on the same object as SurvivalTimer rather than on a child.
            timer.timerText = timer.gameObject.AddComponent<TextMeshProUGUI>();
            p.sessionIDtext = Text("SessionID", hud);
            // The return text object starts inactive; its text component is added after the object
            // is stored.
            p.returnTextObj = Inactive(Ui("ReturnText", hud));
            p.returnText = p.returnTextObj.AddComponent<TextMeshProUGUI>();
            // The jump scare image is parented to the canvas rather than the HUD and starts
            // hidden.
            p.jumpSP = Inactive(Img("JumpScare", canvas, Color.white).gameObject);

            Transform icons = Ui("Icons", hud).transform;
            // Each call fills two player fields: the icon object it returns and, through out, that
            // icon's level text.
            p.poisionicon = Icon(icons, "PoisonCloud", out p.pit);
            p.bulleticon = Icon(icons, "Bullets", out p.bit);
            p.flameicon = Icon(icons, "FlameThrower", out p.fit);
            p.raygunticon = Icon(icons, "RayGun", out p.rit);
            p.electricicon = Icon(icons, "ElectricLauncher", out p.eit);
            p.railgunicon = Icon(icons, "RailGun", out p.railit);
            p.boomerangicon = Icon(icons, "Boomerang", out p.boit);
            p.hommingmissileicon = Icon(icons, "HomingMissile", out p.hommit);
            p.fireworkicon = Icon(icons, "FireworkGun", out p.frit);
            p.ratgunicon = Icon(icons, "RatGun", out p.rait);
            p.lavagunicon = Icon(icons, "LavaGun", out p.lit);
            p.archersicon = Icon(icons, "Archers", out p.arit);
            p.spinningbladeicon = Icon(icons, "SpinningBlades", out p.spit);
            p.expicon = Icon(icons, "ExpMultiplier", out p.expit);
            p.healthicon = Icon(icons, "MaxHealth", out p.hit);
            p.stamicon = Icon(icons, "MaxStamina", out p.stit);
        }

        /// <summary>An icon that shows once the upgrade is picked, with its level label inside.</summary>
        static GameObject Icon(Transform icons, string name, out TextMeshProUGUI level)
        {
            // The icon starts inactive and its level text is a child, so the level stays hidden
            // until the icon is turned on.
            GameObject icon = Inactive(Img(name + "Icon", icons, Color.white).gameObject);
            level = Text(name + "Level", icon.transform);
            return icon;
        }

        static void UpgradePanel(Transform canvas, PlayerClass p)
        {
            // The CanvasGroup sits on the root, and the three card slots sit under the panel at x
            // -400, 0 and 400.
            GameObject root = Ui("UpgradePanel", canvas);
            upgradeUI ui = root.AddComponent<upgradeUI>();
            p.ui = ui;
            ui.panel = Ui("Panel", root.transform);
            ui.canvas = root.AddComponent<CanvasGroup>();
            ui.upgrade1Pos = Ui("Slot1", ui.panel.transform, -400, 0).transform;
            ui.upgrade2Pos = Ui("Slot2", ui.panel.transform, 0, 0).transform;
            ui.upgrade3Pos = Ui("Slot3", ui.panel.transform, 400, 0).transform;
            Transform cards = ui.panel.transform;
            // Thirteen weapon cards, each wired to its matching select method on the player.
            ui.weaponUpgrades = new List<Button>
            {
                Card(cards, "PoisonCloud", p.selectWeaponPoisionCloud), Card(cards, "Bullets", p.selectWeaponBullets),
                Card(cards, "FlameThrower", p.selectWeaponFlameThrower), Card(cards, "RayGun", p.selectWeaponRayGun),
                Card(cards, "ElectricLauncher", p.selectWeaponElectricLuncher), Card(cards, "RailGun", p.selectWeaponRailGun),
                Card(cards, "Boomerang", p.selectWeaponBoomerang), Card(cards, "HomingMissile", p.selectWeaponHomingMissile),
                Card(cards, "FireworkGun", p.selectWeaponFireWorkGun), Card(cards, "RatGun", p.selectWeaponRatGun),
                Card(cards, "LavaGun", p.selectWeaponLavaGun), Card(cards, "Archers", p.selectWeaponArchers),
                Card(cards, "SpinningBlades", p.selectWeaponSpinningBlade)
            };
            // Four non-weapon upgrade cards.
            ui.otherUpgrades = new List<Button>
            {
                Card(cards, "ExpMultiplier", p.selectUpgradeExpMultiplier), Card(cards, "PortalGun", p.selectUpgradePortalGun),
                Card(cards, "MaxHealth", p.selectUpgradeMaxHealth), Card(cards, "MaxStamina", p.selectUpgradeMaxStamina)
            };
            // A new list copies the weapon cards, so AddRange does not change weaponUpgrades.
            // allUpgrades ends up with all 17 cards, weapons first.
            ui.allUpgrades = new List<Button>(ui.weaponUpgrades);
            ui.allUpgrades.AddRange(ui.otherUpgrades);
        }

        /// <summary>An upgrade card: the pick button, with a front face and a description to flip to.</summary>
        static Button Card(Transform cards, string name, UnityEngine.Events.UnityAction pick)
        {
            // The outer button is animated and calls the pick action when clicked.
            Button b = Btn(name, cards, pick, 0, 0, true);
            UpgradeCardFlip flip = b.gameObject.AddComponent<UpgradeCardFlip>();
            flip.frontPanel = Ui(name + "Front", b.transform);
            Text(name + "Title", flip.frontPanel.transform, name);
            // The flip's methods are bound to this card's UpgradeCardFlip. Info on the front calls
            // OnCardClicked, and Back on the description panel calls OnFlipBackClicked; both sit
            // 100 below their panel's centre.
            Btn(name + "Info", flip.frontPanel.transform, flip.OnCardClicked, 0, -100);
            flip.descriptionPanel = Ui(name + "Description", b.transform);
            Btn(name + "Back", flip.descriptionPanel.transform, flip.OnFlipBackClicked, 0, -100);
            return b;
        }

        /// <summary>
        /// The common zombie template. All zombies are tagged ZOMBIE1 and given a Rigidbody2D, a
        /// solid 0.5 collider, a ZombieAI with the given speed, and drops from the shared Pickups.
        /// Passing a null bullet leaves bulletPrefab null.
        /// </summary>
        static GameObject Zombie(string name, Color color, float speed, Pickups pk, GameObject bullet)
        {
            GameObject z = SpriteObj(name, color);
            z.tag = "ZOMBIE1";
            Body(z);
            Circle(z, 0.5f, false);
            z.AddComponent<ZombieAI>().speed = speed;
            zombieProperties zp = z.AddComponent<zombieProperties>();
            zp.sprite = z.GetComponent<SpriteRenderer>();
            zp.hurtClip = Clip("zombie-hurt");
            zp.deathParticlesObj = pk.DeathFx;
            zp.deathParticleSpawn = z.transform;
            zp.expDrop = pk.Orb;
            zp.healthDrop = pk.Health;
            zp.coinDrop = pk.Coin;
            zp.powerUpPrefabs = new List<GameObject> { pk.FastWalk, pk.Magnet };
            // The infection sprite is made inactive and then parented under the zombie, keeping
            // its local position.
            zp.ratinfectedparticles = Inactive(SpriteObj("RatInfection", Color.green));
            zp.ratinfectedparticles.transform.SetParent(z.transform, false);
            zp.ratObj = pk.Rat;
            // Every zombie gets a fire point 0.6 ahead of it, whether or not it shoots.
            zp.firePoint = Obj("FirePoint", z.transform, 0, 0.6f).transform;
            zp.bulletPrefab = bullet;
            return z;
        }

        static void Zombies(string map, GameObject player, Pickups pk)
        {
            // One bullet prefab is shared by the shooters: a trigger of radius 0.2, lifetime 5 and
            // damage 15.
            GameObject bullet = SpriteObj("ZombieBullet", new Color(1f, 1f, 0f));
            Body(bullet);
            Circle(bullet, 0.2f, true);
            zombiebullet zb = bullet.AddComponent<zombiebullet>();
            zb.lifetime = 5f; zb.damage = 15;
            Prefab(bullet);

            // On Map1Snakes the normal zombie is the darker SnakeZombie with snakeZom set. On
            // every other map it is BiteZombie with biteZom set.
            GameObject normal = Zombie(map == "Map1Snakes" ? "SnakeZombie" : "BiteZombie", map == "Map1Snakes" ? new Color32(45, 152, 88, 255) : new Color32(90, 204, 137, 255), 2f, pk, null);
            if (map == "Map1Snakes") normal.GetComponent<zombieProperties>().snakeZom = true; else normal.GetComponent<zombieProperties>().biteZom = true;
            // On Map4 the fast slot holds the 2.5-speed TeleportZombie with teleZom set. Elsewhere
            // it holds the 3.5-speed FastZombie with fastZom set. Both get an expClump of 2.
            GameObject fast = map == "Map4" ? Zombie("TeleportZombie", new Color32(105, 48, 185, 255), 2.5f, pk, null)
                                            : Zombie("FastZombie", new Color32(59, 150, 190, 255), 3.5f, pk, null);
            if (map == "Map4") fast.GetComponent<zombieProperties>().teleZom = true; else fast.GetComponent<zombieProperties>().fastZom = true;
            fast.GetComponent<zombieProperties>().expClump = 2;
            // The dash zombie is scaled to 1.4 times normal size.
            GameObject dash = Zombie("DashZombie", new Color32(90, 204, 137, 255), 1.5f, pk, null);
            dash.transform.localScale = new Vector3(1.4f, 1.4f, 1);
            dash.GetComponent<zombieProperties>().dashZom = true;
            GameObject ranged;
            if (map == "Map4")
            {
                // The cube shooter fires through zombieProperties2; zombieProperties takes the hits.
                ranged = Zombie("CubeShooter", new Color32(90, 204, 137, 255), 1.5f, pk, null);
                // The cube shooter gets 150 health and is built without a bullet on
                // zombieProperties. zombieProperties2 gets the bullet, the same fire point and a
                // fire rate of 2.
                ranged.GetComponent<zombieProperties>().health = 150f;
                ranged.GetComponent<zombieProperties>().expClump = 2;
                zombieProperties2 z2 = ranged.AddComponent<zombieProperties2>();
                z2.sprite = ranged.GetComponent<SpriteRenderer>();
                z2.deathParticlesObj = pk.DeathFx; z2.deathParticleSpawn = ranged.transform;
                z2.expDrop = pk.Orb; z2.healthDrop = pk.Health;
                z2.source = ranged.AddComponent<AudioSource>();
                z2.hurtClip = Clip("zombie-hurt");
                z2.firePoint = ranged.GetComponent<zombieProperties>().firePoint;
                z2.bulletPrefab = bullet;
                z2.fireRate = 2f;
            }
            else
            {
                // Elsewhere the shooter receives the bullet through the template and has shootZom
                // set.
                ranged = Zombie("ShooterZombie", new Color32(183, 134, 28, 255), 1.5f, pk, bullet);
                ranged.GetComponent<zombieProperties>().shootZom = true;
            }
            // The bosses are scaled to 2.5 and 3.5 times normal size.
            GameObject boss1 = Zombie("ZomB1", new Color32(90, 204, 137, 255), 1.5f, pk, null);
            boss1.transform.localScale = new Vector3(2.5f, 2.5f, 1);
            boss1.GetComponent<zombieProperties>().ZomB1 = true;
            GameObject boss2 = Zombie("ZomB2", new Color32(90, 40, 115, 255), 1.2f, pk, null);
            boss2.transform.localScale = new Vector3(3.5f, 3.5f, 1);
            boss2.GetComponent<zombieProperties>().ZomB2 = true;
            // Prefab runs only after every flag, scale and component above has been set.
            foreach (GameObject z in new[] { normal, fast, dash, ranged, boss1, boss2 }) Prefab(z);

            ZombieSpawner spawner = Obj("ZombieSpawner").AddComponent<ZombieSpawner>();
            spawner.player = player.transform;
            // zombieTypes lists five prefabs including boss1; boss2 reaches the spawner only
            // through bossZombie2.
            spawner.zombieTypes = new[] { normal, fast, dash, ranged, boss1 };
            spawner.bossZombie = boss1;
            spawner.bossZombie2 = boss2;
            spawner.spawnRadius = 10f;
            // nextCalmTime is 300 and calmDuration is 10.
            spawner.nextCalmTime = 300f;
            spawner.calmDuration = 10f;
        }

        static void World(GameObject player, Pickups pk)
        {
            // Rocks are solid 0.6 colliders tagged WALL on layer 8.
            GameObject rock = SpriteObj("Rock", Color.gray);
            rock.tag = "WALL";
            rock.layer = ObstacleLayer;
            Circle(rock, 0.6f, false);
            Prefab(rock);

            // The objective is a radius 2 trigger. Its circle and closed chest are children, and
            // two pointers sit 1.5 above and 1.5 below the chest.
            GameObject objective = Obj("Objective");
            Circle(objective, 2f, true);
            objective1 o = objective.AddComponent<objective1>();
            o.circle2 = SpriteObj("ObjectiveCircle", new Color(1, 1, 1, 0.3f));
            o.circle2.transform.SetParent(objective.transform, false);
            o.chest1 = SpriteObj("Chest", new Color(0.6f, 0.4f, 0.1f));
            o.chest1.tag = "CHEST1";
            o.chest1.transform.SetParent(objective.transform, false);
            GameObject toChest = Obj("ChestPointer", o.chest1.transform, 0, 1.5f);
            toChest.AddComponent<rotateToChest>();
            GameObject toPlayer = Obj("PlayerPointer", o.chest1.transform, 0, -1.5f);
            toPlayer.AddComponent<RotateToPlayer>();
            // The open chest is a separate prefab rather than a child. The chest rewards are the
            // shared orb, coin and magnet.
            o.chest2 = Prefab(SpriteObj("OpenChest", new Color(0.6f, 0.4f, 0.1f)));
            o.exp = pk.Orb;
            o.gold = pk.Coin;
            o.pU = pk.Magnet;
            // The objective becomes a prefab only after its children and rewards are attached.
            Prefab(objective);

            ObstacleSpawner os = Obj("ObstacleSpawner").AddComponent<ObstacleSpawner>();
            os.player = player.transform;
            os.obstaclePrefabs = new[] { rock };
            // The world is split into chunks of 10 with 4 rocks per chunk, spaced 2 apart. The
            // mask 1 << 8 = 256 matches the rocks' layer.
            os.chunkSize = 10f;
            os.obstaclesPerChunk = 4;
            os.obstacleSpacing = 2f;
            os.obstacleLayer = 1 << ObstacleLayer;
            os.loadRadius = 1;
            os.unloadRadius = 30;
            os.objectivePrefab = objective;
            // Each objective spawn chance is 0.05.
            os.precentageToSpanwObjective = 0.05f;
        }
    }
}
