// Choosing and firing the three weapons, and their animations.
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
    [Fact]
    public void Keys_choose_the_weapon_and_show_only_its_parts()
    {
        // Each key makes that weapon current. Its tagged part goes to layer 0, and the other two
        // guns' parts go to layer 11.
        foreach (int key in new[] { 3, 2, 1 })
        {
            Level.Step(key.ToString());
            Assert.Equal(key, Launcher.current_weapon);
            for (int gun = 1; gun <= 3; gun++)
                Assert.Equal(gun == key ? 0 : 11, GameObject.FindGameObjectWithTag($"gun{gun}_part").layer);
        }
    }

    [Fact]
    public void Gun_hurts_zombies_and_boss_and_holes_other_surfaces()
    {
        Level.Step("1");
        // A gun shot at the pickup leaves one flare, explosion, smoke and hole, and plays the
        // first shot clip.
        FireAt("rocket_item1");
        Assert.Equal((1, 1, 1, 1), (Count("flare"), Count("explosion"), Count("smoke"), Count("hole")));
        Assert.Equal("rukiGun1shot1", Script<weapon_anim>("gun").animation.playing);
        FireAt("wall2");
        Assert.Equal(1, Count("hole"));

        // Each target is spawned at (0, 9) and hit once. Zombies drop to 90 hp and leave blood,
        // and the boss drops to 9990 without blood.
        foreach (var (kind, script, hp) in new[] { ("zombie1", "zombie_test", 90), ("zombie2", "zombie2_ai", 90), ("zombie3", "zombie3_ai", 90), ("boss", "boss_ai", 9990) })
        {
            GameObject target = Spawn(kind, 0, 9);
            FireAt(kind);
            Assert.Equal(hp, ((dynamic)target.GetComponent(script)).hp);
            Assert.Equal(kind == "boss" ? 0 : 1, Count("blood"));
            UnityEngine.Object.Destroy(target);
        }
    }

    [Fact]
    public void Rockets_fly_through_player_and_corpses_and_blow_up_zombies_and_boss()
    {
        var zombie = Spawn("zombie1", 0, 7).GetComponent<zombie_test>();
        Level.Step("2");
        FireAt("zombie1");
        // A rocket takes 10 ammo, so the count goes from 100 to 90. It leaves at speed 20, checked
        // to three decimals.
        Assert.Equal(90, Launcher.rocket_ammo);
        Assert.Equal(20, Vector3.Distance(GameObject.Find("projectile").rigidbody.velocity, Vector3.zero), 3);
        Run(3);
        Assert.Equal(1, Count("smoke"));
        string printed = Printed(() =>
        {
            // The rocket must hit within 30 frames. The dd it prints is the flung corpse's, as in
            // the corpse test.
            Assert.True(RunUntil(() => Count("projectile") == 0, 30));
            Run(2);
        });
        // The blast leaves the zombie at -100 hp and flings its corpse upward.
        Assert.Equal(-100, zombie.hp);
        Assert.Equal(1, Count("explosion"));
        Assert.Equal("dd", printed.Trim());
        Assert.True(GameObject.Find("corpse").rigidbody.velocity.y > 0);

        Spawn("corpse", 0, 6);
        var boss = Spawn("boss", 0, 10).GetComponent<boss_ai>();
        // With unlim set, the next rocket takes no ammo, so the count stays at 90 while the boss
        // loses 100 hp, down to 9900.
        Launcher.unlim = 1;
        FireAt("boss");
        Assert.True(RunUntil(() => Count("projectile") == 0, 30));
        Assert.Equal(9900, boss.hp);
        Assert.Equal(90, Launcher.rocket_ammo);
    }

    [Fact]
    public void Plasma_balls_hurt_zombies_and_boss()
    {
        var zombie = Spawn("zombie2", -2, 7);
        var boss = Spawn("boss", 2, 10).GetComponent<boss_ai>();
        Level.Step("3");
        FireAt("zombie2");
        // A plasma ball takes 5 ammo. It leaves zombie2 at 50 hp and the boss at 9960.
        Assert.Equal(95, Launcher.plazm_ammo);
        Assert.Equal("rukiGun3shot", Script<weapon3_anim>("rukiGun3").animation.playing);
        Assert.True(RunUntil(() => Count("lazer") == 0, 30));
        Assert.Equal(50, zombie.GetComponent<zombie2_ai>().hp);
        Assert.Equal(1, Count("explosion"));

        UnityEngine.Object.Destroy(zombie);
        FireAt("boss");
        Assert.True(RunUntil(() => Count("lazer") == 0, 30));
        Assert.Equal(9960, boss.hp);
    }

    [Fact]
    public void Weapon_animations_play_their_shots_at_their_speeds()
    {
        // Each shot sets go_anim and plays one frame. Being dynamic lets this one helper drive
        // three different anim scripts.
        void Shots(dynamic gun, int shots)
        {
            for (int shot = 0; shot < shots; shot++)
            {
                gun.go_anim = 1;
                Level.Step("");
            }
        }
        var gun = Script<weapon_anim>("gun");
        Shots(gun, 2);
        Assert.Equal("rukiGun1shot1", gun.animation.playing);
        // Two shots of gun 1 play shot1 with every clip at speed 3.
        Assert.All(Speeds(gun), speed => Assert.Equal(3, speed));
        Run(19);
        Assert.Equal("rukiGun1shot1", gun.animation.playing);
        // The second clip starts on the 20th frame after the shots, with speeds back at 1.
        Run(1);
        Assert.Equal("rukiGun1shot2", gun.animation.playing);
        Assert.All(Speeds(gun), speed => Assert.Equal(1, speed));

        var gun2 = Script<weapon2_anim>("gun2");
        Shots(gun2, 1);
        Assert.Equal("rukiGun2shot", gun2.animation.playing);
        var gun3 = Script<weapon3_anim>("rukiGun3");
        Shots(gun3, 2);
        Assert.Equal("rukiGun3shot", gun3.animation.playing);
        // Gun 3 plays its shot with every clip at speed 2.
        Assert.All(Speeds(gun3), speed => Assert.Equal(2, speed));

        var scripts = new Component[] { Launcher, Script<gg_anim>("Player"), gun, gun2, gun3, Script<zombie_ai>("walker"),
            Spawn("zombie1", 0, 8).GetComponent<zombie_test>(), Spawn("zombie2", 1, 8).GetComponent<zombie2_ai>(),
            Spawn("zombie3", 2, 8).GetComponent<zombie3_ai>(), Spawn("boss", -2, 9).GetComponent<boss_ai>() };
        // Every script here, from the launcher to the boss, has an anim_speed that sets all its
        // clip speeds.
        foreach (dynamic script in scripts)
        {
            script.animation.Play("clip");
            script.anim_speed(0.5f);
            // Speeds(script) is bound at run time because script is dynamic, and C# rejects an
            // untyped lambda in a dynamically bound call, so the lambda is cast to a delegate
            // type.
            Assert.All(Speeds(script), (System.Action<float>)(speed => Assert.Equal(0.5f, speed)));
        }
    }
}
