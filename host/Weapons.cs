/*
 * Builds every projectile and effect object a PlayerClass uses and stores them in its fields. Each
 * is a coloured sprite object, mostly given Body and Circle from Build, plus one damage script.
 * Objects that another script refers to, such as a splash or a mine, are built first, so that
 * script's field can be set before the referring object is itself passed through Prefab. Most
 * values stored on the player are what Prefab returned. The poison cloud and rat spray stay as
 * scene objects parked off the field, and the four blades are built inactive.
 */
using UnityEngine;
using static GameHost.Build;

namespace GameHost
{
    /// <summary>
    /// The weapon prefabs PlayerClass fires, the poison cloud and rat spray templates (scene
    /// objects kept off the field, their player set, PlayerClass's colliders pointing at them),
    /// and the four spinning blades.
    /// </summary>
    public static class Weapons
    {
        /// <summary>
        /// Templates are parked 100000 units below the origin, far from anything on the field.
        /// </summary>
        static readonly Vector3 OffField = new Vector3(0, -100000, 0);

        /// <summary>
        /// body is false for the splash, cloud, blast and boomerang objects, which get only the
        /// circle and no Body.
        /// </summary>
        static GameObject Shot(string name, Color color, float radius, bool body = true)
        {
            GameObject g = MapScene.SpriteObj(name, color);
            if (body) Body(g);
            Circle(g, radius, true);
            return g;
        }

        public static void Build(PlayerClass p, MapScene.Pickups pk)
        {
            GameObject bullet = Shot("Bullet", Color.white, 0.2f);
            bullet.AddComponent<bulletDamage>();
            p.bulletProjectile = Prefab(bullet);

            GameObject flame = Shot("Flame", new Color(1f, 0.5f, 0f), 0.3f);
            flame.AddComponent<flameDamage>();
            p.FlameThrowerProjectile = Prefab(flame);

            GameObject raySplash = Shot("RaySplash", Color.green, 1.5f, false);
            // The splash is finished and passed through Prefab before the ray shot is built, so
            // RayGunDamage.splash holds Prefab's result. This splash shares pk.SplashFx with the
            // firework splash.
            RayGunSplashDamage rs = raySplash.AddComponent<RayGunSplashDamage>();
            rs.splashParticle = pk.SplashFx;
            rs.tickrate = 0.2f;
            GameObject ray = Shot("RayShot", Color.green, 0.25f);
            ray.AddComponent<RayGunDamage>().splash = Prefab(raySplash);
            p.RayGunProjectile = Prefab(ray);
            GameObject alien = MapScene.SpriteObj("AlienBoi", Color.green);
            alien.AddComponent<alienBoi>();
            p.alienBoi = Prefab(alien);

            GameObject cloud = Shot("ElectricCloud", new Color(0f, 1f, 1f), 2f, false);
            cloud.AddComponent<ElectricLuncherCloudDmg>();
            p.ElectricLuncherProjectile2 = Prefab(cloud);
            GameObject shell = MapScene.SpriteObj("ElectricShell", new Color32(137, 221, 253, 255));
            Body(shell);
            // The shell gets Body but no Circle. Its script keeps the shell's own SpriteRenderer
            // and the cloud object as built, while ElectricLuncherProjectile2 holds what Prefab
            // returned for that cloud.
            ElectricLuncherProjectile ep = shell.AddComponent<ElectricLuncherProjectile>();
            ep.sprite = shell.GetComponent<SpriteRenderer>();
            ep.splashPartilce = cloud;
            p.ElectricLuncherProjectile = Prefab(shell);

            GameObject rail = Shot("RailShot", Color.white, 0.2f);
            rail.AddComponent<RailGunDamage>();
            p.RailGunLuncherProjectile = Prefab(rail);

            GameObject boomerang = Shot("Boomerang", Color.white, 0.4f, false);
            boomerang.AddComponent<Boomerang>();
            boomerang.AddComponent<BoomerangDamage>();
            p.boomerangPrefab = Prefab(boomerang);

            GameObject blast = Shot("ExplodeSplash", new Color(1f, 0.6f, 0f), 2f, false);
            blast.AddComponent<explodeareasplash>().tickrate = 0.1f;
            // Prefab's result for the blast is not kept: the mine's explosion and the missile's
            // splashParticle both point at the blast object itself.
            Prefab(blast);
            GameObject mine = MapScene.SpriteObj("Mine", Color.gray);
            Body(mine, 3f);
            mine.AddComponent<explodearea>().explosion = blast;
            GameObject missile = Shot("HomingMissile", Color.white, 0.3f);
            HommingMissile hm = missile.AddComponent<HommingMissile>();
            hm.splashParticle = blast;
            // The missile carries the mine prefab, so the mine and its blast have to be built
            // before the missile.
            hm.explodemines = Prefab(mine);
            p.HommingMissilerProjectile = Prefab(missile);

            GameObject fwSplash = Shot("FireworkSplash", new Color(1f, 0f, 1f), 2f, false);
            FireworkGunSplashDamage fs = fwSplash.AddComponent<FireworkGunSplashDamage>();
            fs.splashParticle = pk.SplashFx;
            fs.tickrate = 0.2f;
            GameObject firework = Shot("Firework", new Color(1f, 0f, 1f), 0.25f);
            firework.AddComponent<FireworkGunDamage>().splash = Prefab(fwSplash);
            p.FireworkGunProjectile = Prefab(firework);

            GameObject lavaSplash = Shot("LavaSplash", new Color(1f, 0.3f, 0f), 1f, false);
            lavaSplash.AddComponent<LavaGunSplashDamage>();
            GameObject lava = Shot("LavaBall", new Color(1f, 0.3f, 0f), 0.3f);
            lava.AddComponent<LavaGunBallDamage>().splash = Prefab(lavaSplash);
            p.LavaGunProjectile = Prefab(lava);

            GameObject arrow = Shot("Arrow", Color.white, 0.2f);
            arrow.AddComponent<archersdamage>();
            p.ArchersProjectile = Prefab(arrow);

            GameObject poison = Obj("PoisonCloudTemplate");
            poison.transform.position = OffField;
            Sprite(poison, new Color(0.5f, 1f, 0.3f, 0.5f));
            // Circle's result is kept as the player's poison cloud collider, and the template's
            // damage script is tied back to this player.
            p.poisionCloudObj = Circle(poison, 1.5f, true);
            poison.AddComponent<poisionCloudDamage>().player = p;
            p.poisionCloudPrefab = poison;

            GameObject spray = Obj("RatSprayTemplate");
            spray.transform.position = OffField;
            Sprite(spray, new Color(0.6f, 0.6f, 0.6f, 0.5f));
            // The rat spray uses a trigger triangle instead of a circle. Its tip sits at the
            // object's origin, and it widens to 2.4 units at 3 units along local up.
            p.ratSprayObj = spray.AddComponent<PolygonCollider2D>();
            p.ratSprayObj.isTrigger = true;
            p.ratSprayObj.points = new[] { new Vector2(0, 0), new Vector2(-1.2f, 3f), new Vector2(1.2f, 3f) };
            spray.AddComponent<ratsprayDmg>().player = p;
            p.ratSprayPrefab = spray;

            GameObject[] blades = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // Blades start inactive through Inactive and are stored in blade1 to blade4 in the
                // order Blade1 to Blade4.
                blades[i] = Inactive(MapScene.SpriteObj("Blade" + (i + 1), Color.white));
                Circle(blades[i], 0.5f, true);
                blades[i].AddComponent<SpinningBlade>();
            }
            p.blade1 = blades[0]; p.blade2 = blades[1]; p.blade3 = blades[2]; p.blade4 = blades[3];
        }
    }
}
