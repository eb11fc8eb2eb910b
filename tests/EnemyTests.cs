// The zombies, the boss and their corpses.
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void Zombie_chases_strikes_and_leaves_a_corpse_the_player_passes_through()
    {
        // Zombie kind 1 carries zombie_test, not a kind-named _ai script, which is why KillAll
        // treats it separately.
        var zombie = Spawn("zombie1", 0, 6).GetComponent<zombie_test>();
        Level.Step("");
        // One frame after spawning, it already moves at speed 3, checked to one decimal place.
        Assert.Equal(3, Vector3.Distance(zombie.rigidbody.velocity, Vector3.zero), 1);
        // The zombie gets at most 100 frames to strike, and one strike takes 2 hp, so 100 becomes
        // 98.
        Assert.True(RunUntil(() => Gui.hp < 100, 100));
        Assert.Equal(98, Gui.hp);

        zombie.hp = 0;
        Level.Step("");
        // Zero hp removes the zombie within one frame and leaves an object named corpse in its
        // place.
        Assert.DoesNotContain(zombie.gameObject, Engine.Scene());
        Transform corpse = GameObject.Find("corpse").transform;
        Run(2, "goto corpse");
        // Only x and z are compared, so the player reaching the corpse's spot in two goto frames
        // shows that the corpse does not block the way.
        Assert.Equal((corpse.position.x, corpse.position.z), (Player.position.x, Player.position.z));
    }

    [Fact]
    public void Zombie_kinds_2_and_3_run_and_strike_their_own_way()
    {
        foreach (var (kind, speed) in new[] { ("zombie2", 7), ("zombie3", 8) })
        {
            Gui.hp = 100;
            dynamic zombie = Spawn(kind, 0, 8).GetComponent(kind + "_ai");
            Level.Step("");
            Assert.Equal(speed, Vector3.Distance(zombie.rigidbody.velocity, Vector3.zero), 1);
            Assert.True(RunUntil(() => Gui.hp < 100, 100));
            Assert.Equal(98, Gui.hp);
            zombie.hp = 0;
            Level.Step("");
            Assert.DoesNotContain(zombie.gameObject, Engine.Scene());
            Assert.Equal(1, Count("corpse"));
            // Count matches by name, so without this the second kind would find two corpses.
            UnityEngine.Object.Destroy(GameObject.Find("corpse"));
        }
    }

    [Fact]
    public void Walker_attacks_up_close_then_falls_over_sinks_and_goes()
    {
        ClearRoom1();
        var walker = Script<zombie_ai>("walker");
        walker.transform.position = new Vector3(1.5f, 1, 3);
        walker.transform.rotation = Quaternion.Euler(0, -90, 0);
        // ClearRoom1 keeps room 1 from spawning, so only the placed walker acts; it gets up to 300
        // frames to start its attack clip.
        Assert.True(RunUntil(() => walker.animation.playing == "zombie1udar1", 300));
        Assert.True(Vector3.Distance(walker.transform.position, Player.position) < 0.9f);

        float height = walker.transform.position.y;
        walker.hp = -1;
        Run(30);
        // 30 frames after hp drops below zero, it lies at 270 degrees about x.
        Assert.Equal(270, walker.transform.rotation.eulerAngles.x, 1);
        Run(69);
        Assert.True(walker.transform.position.y < height);
        Assert.NotNull(GameObject.Find("walker"));
        // After 30 + 69 = 99 frames it is sunk but still present, and the 100th frame removes it.
        Run(1);
        Assert.Null(GameObject.Find("walker"));
    }

    [Fact]
    public void Boss_chases_strikes_shows_its_health_and_unlocks_the_arena_at_death()
    {
        Player.position = new Vector3(-5, 1, 37);
        var boss = Spawn("boss", 5, 47).GetComponent<boss_ai>();
        // The boss starts 10 units off along both x and z, about 14.1 apart. It must come within
        // 10 and strike for 10 hp inside 200 frames.
        Assert.True(RunUntil(() => Gui.hp < 100, 200));
        Assert.Equal(90, Gui.hp);
        Assert.True(Vector3.Distance(boss.transform.position, Player.position) < 10);
        Assert.Equal(25, Drawn("boss_hp"));

        boss.hp = 0;
        Level.Step("");
        Assert.Null(GameObject.Find("boss"));
        Assert.Equal(1, Count("corpse"));
        // Its death sets the launcher's unlim to 1 and the arena's lim to 10.
        Assert.Equal(1, Launcher.unlim);
        Assert.Equal(10, Script<room4_controller1>("room4_controller").lim);
    }

    [Fact]
    public void Corpse_is_flung_once_and_removed_after_1000_frames()
    {
        ClearRoom1();
        GameObject corpse = Spawn("corpse", 0, 8);
        corpse.GetComponent<zombie_destr>().phis = 1;
        // Setting phis flings the corpse upward and prints dd over those two frames.
        Assert.Equal("dd", Printed(() => Run(2)).Trim());
        Assert.True(corpse.rigidbody.velocity.y > 0);
        Run(997);
        Assert.NotNull(GameObject.Find("corpse"));
        // After 2 + 997 = 999 frames it is still in place, and the 1000th frame removes it.
        Run(1);
        Assert.Null(GameObject.Find("corpse"));
    }
}
