using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
    public static PlayerClass Player { get { return Game.Find<PlayerClass>(); } }

    /// <summary>Presses an upgrade card's button, offered or not, as the panel's pick does.</summary>
    public static void Pick(string card, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            PlayerClass p = Player;
            p.ui.allUpgrades.First(b => b.gameObject.name == card).onClick.Invoke();
            p.canLevel = false;
        }
    }

    /// <summary>Plays for the given seconds, moving the mouse onto the nearest zombie as a player aims.</summary>
    public static void Fight(double seconds)
    {
        for (double t = 0; t < seconds; t += 0.25)
        {
            Vector3 me = Player.transform.position;
            ZombieAI target = Object.FindObjectsOfType<ZombieAI>().OrderBy(z => Vector2.Distance(z.transform.position, me)).FirstOrDefault();
            if (target != null)
            {
                Vector3 s = Camera.main.WorldToScreenPoint(target.transform.position);
                HostHooks.MouseTo(s.x, s.y);
            }
            Game.Run(0.25);
        }
    }

    [Theory]
    [InlineData("PoisonCloud")] [InlineData("Bullets")] [InlineData("FlameThrower")] [InlineData("RayGun")]
    [InlineData("ElectricLauncher")] [InlineData("RailGun")] [InlineData("Boomerang")] [InlineData("HomingMissile")]
    [InlineData("FireworkGun")] [InlineData("LavaGun")] [InlineData("Archers")] [InlineData("SpinningBlades")]
    public void J16_EachWeaponFiresOnItsOwnAndHurtsZombies(string weapon)
    {
        Game.Load("Map1", seed: 7);
        Game.Run(0.1);
        Player.health = Player.maxHealth = 1e6f;
        Pick(weapon);
        Assert.False(Player.ui.panel.activeSelf);
        Assert.True(Game.Named(weapon + "Icon").activeSelf);
        Fight(40);
        bool hurt = Player.cubeKillCounterInSession > 0 || Object.FindObjectsOfType<zombieProperties>().Any(z => z.health < 100f);
        Assert.True(hurt, weapon + " hurt no zombie");
        Game.NoExceptions();
    }

    [Fact]
    public void J16_TheRatGunTurnsZombiesIntoRatsThatDropExp()
    {
        Game.Load("Map1", seed: 7);
        Game.Run(0.1);
        Player.health = Player.maxHealth = 1e6f;
        Pick("RatGun");
        int rats = 0;
        for (int i = 0; i < 40 && rats == 0; i++) { Fight(1); rats = Game.Count("Rat(Clone)"); }
        Assert.True(rats > 0);
        GameObject rat = Game.Named("Rat(Clone)");
        Game.Run(5);
        Assert.True(rat == null);
        Assert.True(Object.FindObjectsOfType<Exp>().Length > 0 || Player.expNodesPickedInSession > 0);
        Game.NoExceptions();
    }
}
