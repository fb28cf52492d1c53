/*
 * Loads Map1 and grows weapons and upgrades through Pick, then lets them fight through Fight or
 * Game.Run and counts clones and damage. The using static import lets Player, Pick and Fight be
 * used unqualified. Most tests set a huge health so the player survives, and some set a long shot
 * interval to freeze automatic firing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using static Game;

public class WeaponTests
{
    [Theory]
    [InlineData("PoisonCloud")] [InlineData("Bullets")] [InlineData("FlameThrower")] [InlineData("RayGun")]
    [InlineData("ElectricLauncher")] [InlineData("RailGun")] [InlineData("Boomerang")] [InlineData("HomingMissile")]
    [InlineData("FireworkGun")] [InlineData("LavaGun")] [InlineData("Archers")] [InlineData("SpinningBlades")]
    public void EachWeaponFiresOnItsOwnAndHurtsZombies(string weapon)
    {
        Game.Load("Map1", seed: 7);
        Game.Run(0.1);
        // A health of one million keeps the player alive through the fight.
        Player.health = Player.maxHealth = 1e6f;
        Pick(weapon);
        // Picking an upgrade must close the choice panel and show that weapon's icon.
        Assert.False(Player.ui.panel.activeSelf);
        Assert.True(Game.Named(weapon + "Icon").activeSelf);
        Fight(40);
        // A kill, or any zombie below 100 health, counts as damage.
        bool hurt = Player.cubeKillCounterInSession > 0 || Object.FindObjectsOfType<zombieProperties>().Any(z => z.health < 100f);
        Assert.True(hurt, weapon + " hurt no zombie");
        Game.NoExceptions();
    }

    [Fact]
    public void TheRatGunTurnsZombiesIntoRatsThatDropExp()
    {
        Game.Load("Map1", seed: 7);
        Game.Run(0.1);
        Player.health = Player.maxHealth = 1e6f;
        Pick("RatGun");
        int rats = 0;
        // Fights one step at a time so the loop stops at the first rat, up to 40 steps.
        for (int i = 0; i < 40 && rats == 0; i++) { Fight(1); rats = Game.Count("Rat(Clone)"); }
        Assert.True(rats > 0);
        GameObject rat = Game.Named("Rat(Clone)");
        Game.Run(5);
        // The rat must be gone within 5 s and leave experience on the ground or already collected.
        Assert.True(rat == null);
        Assert.True(Object.FindObjectsOfType<Exp>().Length > 0 || Player.expNodesPickedInSession > 0);
        Game.NoExceptions();
    }

    /// <summary>
    /// Same setup as the weapon test but unseeded, with an optional permanent save so shop levels
    /// apply.
    /// </summary>
    static void Arm(string perma = null)
    {
        Game.Load("Map1", perma: perma);
        Game.Run(0.1);
        Player.health = Player.maxHealth = 1e6f;
    }

    [Fact]
    public void DamageGrowsPerLevelWithTheTenLevelStepAndTheShopCrit()
    {
        Arm("{\"shop_critdmg\":1}");
        // Shop crit level 1 multiplies by 1.05, so level 1 is 36.75.
        double expected = 35 * 1.05;
        for (int level = 1; level <= 11; level++)
        {
            Pick("Bullets");
            // level / 10 is integer division: levels 2 to 9 grow 10% and levels 10 and 11 grow
            // 13.4%, each also times 1.05. Level 2 is 36.75 × 1.10 × 1.05 = 42.44625.
            if (level > 1) expected = expected * (1 + (10 + 3.4 * (level / 10)) / 100.0) * 1.05;
            Assert.Equal(expected, Player.bulletDmg, 2);
        }
        // After ten level-ups, speed has grown by 2 per level from 15 to 35, and the interval is
        // 0.4 s.
        Assert.Equal(15f + 10 * 2, Player.bulletSpeed);
        Assert.Equal(0.4f, Player.timeBetweenShooting, 3);
    }

    [Fact]
    public void BulletsAddASecondShotAtLevelThreeAndAThirdAtSix()
    {
        Arm();
        // A huge interval stops automatic volleys. Clearing the bullets and setting readyToShoot
        // then fires exactly one volley to count.
        Player.timeBetweenShooting = 1000f;
        int[] shots = { 1, 1, 2, 2, 2, 3 };
        for (int level = 1; level <= 6; level++)
        {
            Pick("Bullets");
            foreach (bulletDamage b in Object.FindObjectsOfType<bulletDamage>()) Object.Destroy(b.gameObject);
            Player.readyToShoot = true;
            Game.Run(0.2);
            Assert.Equal(shots[level - 1], Game.Count("Bullet(Clone)"));
        }
    }

    [Fact]
    public void RaySplashHurtsThePlayerUntilLevelSevenWhichBringsTheAlien()
    {
        Arm();
        GameObject splash = Player.RayGunProjectile.GetComponent<RayGunDamage>().splash;
        // The damage a splash does to the player at each level, falling to 0 at level 7. The 1.2 s
        // wait lets each splash finish before the next one.
        float[] hurt = { 5, 3, 3, 3, 1, 1, 0 };
        for (int level = 1; level <= 7; level++)
        {
            Pick("RayGun");
            float before = Player.health;
            Object.Instantiate(splash, Player.transform.position, Quaternion.identity);
            Game.Run(0.05);
            Assert.Equal(hurt[level - 1], before - Player.health, 3);
            Game.Run(1.2);
        }
        // Level 7 brings exactly one alien, and a zombie placed 3 units away must be hurt by it
        // within 1.5 s.
        Assert.Equal(1, Game.Count("AlienBoi(Clone)"));
        GameObject z = Object.Instantiate(Game.Find<ZombieSpawner>().zombieTypes[0], Player.transform.position + new Vector3(3, 0, 0), Quaternion.identity);
        Game.Run(1.5);
        Assert.True(z.GetComponent<zombieProperties>().health < 100f);
    }

    [Fact]
    public void ElectricRandomCloudsStartAtLevelSix()
    {
        foreach (int level in new[] { 5, 6 })
        {
            Arm();
            // The highest number of clouds present at once over 12 s goes from 1 at level 5 to 2
            // at level 6.
            Pick("ElectricLauncher", level);
            Player.ElectricLunchertimeBetweenShooting = 1000f;
            int clouds = 0;
            for (int i = 0; i < 12 * 4; i++) { Game.Run(0.25); clouds = System.Math.Max(clouds, Game.Count("ElectricCloud(Clone)")); }
            Assert.Equal(level == 5 ? 1 : 2, clouds);
            Game.NoExceptions();
        }
    }

    [Fact]
    public void TheBoomerangThrowsASecondOneFromLevelSevenAndComesBack()
    {
        foreach (int level in new[] { 6, 7 })
        {
            Arm();
            // The pointer is aimed right, so the boomerang is past x 3 by 0.3 s. After 2.5 s more,
            // every boomerang must be gone.
            HostHooks.MouseTo(1500, 540);
            Pick("Boomerang", level);
            Player.BoomerangtimeBetweenShooting = 1000f;
            Game.Run(0.3);
            Assert.True(Game.Named("Boomerang(Clone)").transform.position.x > 3f);
            Assert.Equal(level == 6 ? 1 : 2, Game.Count("Boomerang(Clone)"));
        }
        Game.Run(2.5);
        Assert.Equal(0, Game.Count("Boomerang(Clone)"));
    }

    [Fact]
    public void TheHomingMissileDropsMinesPastLevelNine()
    {
        foreach (int level in new[] { 9, 10 })
        {
            Arm();
            Pick("HomingMissile", level);
            Player.HommingMissiletimeBetweenShooting = 1000f;
            // A stationary zombie of type 4, expected at 600 health, is placed 2 units above the
            // player. Frames step until its health changes, up to 60.
            GameObject z = Object.Instantiate(Game.Find<ZombieSpawner>().zombieTypes[4], Player.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
            z.GetComponent<ZombieAI>().speed = 0;
            Game.Run(1 / 60.0);
            for (int i = 0; i < 60 && z.GetComponent<zombieProperties>().health == 600f; i++) Game.Run(1 / 60.0);
            Assert.Equal(600f - Player.HommingMissileDmg, z.GetComponent<zombieProperties>().health, 2);
            Assert.Equal(1, Game.Count("ExplodeSplash(Clone)"));
            // One explosion per hit, and level 10 adds 4 mines that are gone within 1 s.
            Assert.Equal(level == 9 ? 0 : 4, Game.Count("Mine(Clone)"));
            Game.Run(1);
            Assert.Equal(0, Game.Count("Mine(Clone)"));
            Game.NoExceptions();
        }
    }

    [Fact]
    public void BladeCountFollowsTheLevel()
    {
        Arm();
        // Blade count by level: 1, 2, 2, 3, 3, 4.
        int[] blades = { 1, 2, 2, 3, 3, 4 };
        for (int level = 1; level <= 6; level++)
        {
            Pick("SpinningBlades");
            Game.Run(0.05);
            Assert.Equal(blades[level - 1], Object.FindObjectsOfType<SpinningBlade>().Length);
        }
        GameObject z = Object.Instantiate(Game.Find<ZombieSpawner>().zombieTypes[4], Player.transform.position + new Vector3(5, 0, 0), Quaternion.identity);
        z.GetComponent<ZombieAI>().speed = 0;
        Game.Run(2);
        // Damage to the still zombie must be a whole number of blade hits, and at least one.
        Assert.Equal(0, (600f - z.GetComponent<zombieProperties>().health) % Player.SpinningBladesDmg, 2);
        Assert.True(z.GetComponent<zombieProperties>().health < 600f);
    }

    [Fact]
    public void UpgradesRaiseTheExpMultiplierMaxHealthAndMaxStaminaButNotThePortalGun()
    {
        Arm();
        Player.health = Player.maxHealth = 100f;
        Pick("ExpMultiplier");
        // The first pick sets 0.5. Then ×1.05 gives 0.525, and ×1.1 gives 0.5775.
        Assert.Equal(0.5f, Player.expMultiplierFloat, 4);
        Pick("ExpMultiplier");
        Assert.Equal(0.525f, Player.expMultiplierFloat, 4);
        Pick("ExpMultiplier");
        Assert.Equal(0.5775f, Player.expMultiplierFloat, 4);
        Player.health = 20f;
        Pick("MaxHealth");
        // The max health pick also refills health, so 20 becomes 150. Stamina is refilled the same
        // way.
        Assert.Equal(150f, Player.health);
        Assert.Equal(150f, Player.maxHealth);
        Player.stamina = 0f;
        Pick("MaxStamina");
        Assert.Equal(150f, Player.maxStamina);
        Assert.Equal(150f, Player.stamina);
        // The portal gun levels up without changing max health or the exp multiplier.
        Pick("PortalGun");
        Assert.Equal(1, Player.PortalGunCurrentLevel);
        Assert.Equal(150f, Player.maxHealth);
        Assert.Equal(0.5775f, Player.expMultiplierFloat, 4);
    }
}
