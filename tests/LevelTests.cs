// The screen, the rooms and their walls, pickups, triggers and effects; then the error paths
// that they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void Hud_shows_ammo_and_hp_flashes_pain_and_ends_the_level_at_no_hp()
    {
        Level.Step("");
        // At the start, each panel draws its texture 24 times.
        Assert.Equal((24, 24, 24), (Drawn("panel_rocket"), Drawn("panel_plazm"), Drawn("panel_hp")));
        // Negative ammo is clamped to 0 in the next frame. With rocket 0, plasma 13 and hp 50, the
        // panels draw 0, 4 and 12 times.
        Launcher.rocket_ammo = -20;
        Launcher.plazm_ammo = 13;
        Gui.hp = 50;
        Level.Step("");
        Assert.Equal(0, Launcher.rocket_ammo);
        Assert.Equal((0, 4, 12), (Drawn("panel_rocket"), Drawn("panel_plazm"), Drawn("panel_hp")));
        Run(9);
        // Counting the step above, the tenth frame after the hp drop still draws each pain overlay
        // once, and the eleventh no longer draws the left one.
        Assert.Equal((1, 1), (Drawn("left_pain"), Drawn("right_pain")));
        Run(1);
        Assert.Equal(0, Drawn("left_pain"));

        Gui.hp = 0;
        Level.Step("");
        // At zero hp, one frame loads NewScene and leaves the scene empty.
        Assert.Equal("NewScene", Application.loadedLevelName);
        Assert.Empty(Engine.Scene());
    }

    [Fact]
    public void Crosshair_is_centred_and_the_cursor_stays_locked()
    {
        Screen.lockCursor = false;
        Level.Step("esc");
        Rect crosshair = GUI.drawn.Single(d => d.image.name == "crosshair").position;
        // After an esc frame, the crosshair's corner sits at (496, 368) and the cursor is locked
        // again.
        Assert.Equal((496, 368), (crosshair.x, crosshair.y));
        Assert.True(Screen.lockCursor);
    }

    [Fact]
    public void Room_1_spawns_on_its_cycle_and_opens_wall2_once_cleared()
    {
        Script<room1_controller1>("room1_controller").need_enemy1 = 2;
        // With a quota of 2, the first zombie1 is there by frame 80 and the second by frame 380.
        Run(80);
        Assert.Single(GameObject.FindGameObjectsWithTag("zombie1"));
        Run(300);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("zombie1").Length);
        KillAll();
        // Killing every zombie prints ALL_KILLED within two frames, opens wall2 and removes the
        // controller.
        Assert.Equal("ALL_KILLED", Printed(() => Run(2)).Trim());
        Assert.Equal(1, Script<wall>("wall2").open);
        Assert.Null(GameObject.Find("room1_controller"));
    }

    [Fact]
    public void Room_2_starts_at_its_trigger_spawns_on_its_timers_and_opens_wall3()
    {
        ClearRoom1();
        var room = Script<room2_controller1>("room2_controller");
        (room.need_enemy1, room.need_enemy2, room.need_enemy3) = (1, 1, 2);
        // The trigger starts room 2. The trigger frame plus 399 more show no zombie2, and the
        // 401st frame brings one zombie1 and one zombie2.
        Level.Step("goto wall2_closer");
        Run(399);
        Assert.Empty(GameObject.FindGameObjectsWithTag("zombie2"));
        Run(1);
        Assert.Equal((1, 1), (GameObject.FindGameObjectsWithTag("zombie1").Length, GameObject.FindGameObjectsWithTag("zombie2").Length));
        KillAll();
        Run(450);
        // After 450 more frames, now_enemy3 has reached the zombie3 quota of 2.
        Assert.Equal(2, room.now_enemy3);
        KillAll();
        Run(2);
        Assert.Equal(1, Script<wall>("wall3").open);
    }

    [Fact]
    public void Room_3_starts_at_its_trigger_and_opens_wall4_and_wall5()
    {
        ClearRoom1();
        Script<room3_controller1>("room3_controller").need_enemy1 = 1;
        Level.Step("goto wall3_closer");
        Run(500);
        // After the trigger and 500 frames, there is one zombie1 and one zombie3, although only
        // the zombie1 quota was set.
        Assert.Equal((1, 1), (GameObject.FindGameObjectsWithTag("zombie1").Length, GameObject.FindGameObjectsWithTag("zombie3").Length));
        KillAll();
        Run(500);
        // Another zombie3 comes within 500 frames of the kill.
        Assert.Single(GameObject.FindGameObjectsWithTag("zombie3"));
        KillAll();
        Run(2);
        // Once all are dead, both wall4 and wall5 open.
        Assert.Equal((1, 1), (Script<wall>("wall4").open, Script<wall>("wall5").open));
    }

    [Fact]
    public void Arena_brings_the_boss_spawns_each_kind_and_opens_when_its_zombies_are_gone()
    {
        ClearRoom1();
        var arena = Script<room4_controller1>("room4_controller");
        (arena.need_enemy1, arena.need_enemy2, arena.need_enemy3) = (1, 1, 1);
        Level.Step("goto arena_closed");
        Level.Step("");
        // The boss appears on the frame after the trigger frame.
        Assert.NotNull(GameObject.Find("boss"));
        Run(51);
        // 51 frames later there is exactly one of each kind, matching the quotas of 1.
        Assert.All(new[] { "zombie1", "zombie2", "zombie3" }, kind => Assert.Single(GameObject.FindGameObjectsWithTag(kind)));
        KillAll();
        Run(2);
        Assert.Equal((1, 1), (Script<wall>("wall4").open, Script<wall>("wall5").open));
        // The walls open once the zombies are dead, even while the boss lives.
        Assert.NotNull(GameObject.Find("boss"));
    }

    [Fact]
    public void Walls_rise_3_units_when_open_and_sink_back_onto_the_floor_when_closed()
    {
        var wall = Script<wall>("wall2");
        float closed = wall.transform.position.y;
        wall.open = 1;
        Run(40);
        // An open wall stands 3 units up within 40 frames, and a closed one settles back within
        // 60, both checked to two decimals.
        Assert.Equal(closed + 3, wall.transform.position.y, 2);
        wall.open = 0;
        Run(60);
        Assert.Equal(closed, wall.transform.position.y, 2);
    }

    [Fact]
    public void Pickups_add_30_ammo_up_to_100_and_go()
    {
        (Launcher.rocket_ammo, Launcher.plazm_ammo) = (75, 50);
        Level.Step("goto rocket_item1");
        Level.Step("goto plazm_item1");
        // Each pickup adds 30. Rocket 75 + 30 = 105 is capped at 100, and plasma 50 + 30 = 80.
        // Both pickups are then removed.
        Assert.Equal((100, 80), (Launcher.rocket_ammo, Launcher.plazm_ammo));
        Assert.Equal((0, 0), (Count("rocket_item1"), Count("plazm_item1")));
    }

    [Fact]
    public void Triggers_close_their_wall_start_their_room_and_go()
    {
        // arena_closed closes wall5 and starts room 4.
        foreach (var (trigger, wallName, room) in new[] { ("wall2_closer", "wall2", 2), ("wall3_closer", "wall3", 3), ("arena_closed", "wall5", 4) })
        {
            // Opening the wall first lets the check below see the trigger set it back to 0.
            Script<wall>(wallName).open = 1;
            Assert.Equal("наступил", Printed(() => Level.Step("goto " + trigger)).Trim());
            Assert.Equal(0, Script<wall>(wallName).open);
            // The controller object is named room{n}_controller and its script
            // room{n}_controller1, and the trigger must have enabled that script.
            Assert.True(((Behaviour)GameObject.Find($"room{room}_controller").GetComponent($"room{room}_controller1")).enabled);
            Assert.Null(GameObject.Find(trigger));
        }
    }

    [Fact]
    public void Explosions_last_a_tenth_of_a_second_and_holes_100_frames()
    {
        var launcher = Launcher;
        UnityEngine.Object.Instantiate(launcher.exp, Vector3.zero, Quaternion.identity);
        UnityEngine.Object.Instantiate(launcher.hole, Vector3.zero, Quaternion.identity);
        Run(5);
        // An explosion is still there after 5 frames and gone on the 6th.
        Assert.Equal(1, Count("explosion"));
        Run(1);
        Assert.Equal(0, Count("explosion"));
        Run(93);
        // A hole is still there after 5 + 1 + 93 = 99 frames and gone on the 100th.
        Assert.Equal(1, Count("hole"));
        Run(1);
        Assert.Equal(0, Count("hole"));
    }

    [Fact]
    public void No_rocket_or_plasma_leaves_without_ammo()
    {
        (Launcher.rocket_ammo, Launcher.plazm_ammo) = (0, 0);
        // At zero ammo, weapon 2 fires nothing over 30 frames of fire, and weapon 3 fires nothing
        // over 20.
        Level.Step("2");
        Run(30, "fire");
        Assert.Equal(0, Count("projectile"));
        Level.Step("3");
        Run(20, "fire");
        Assert.Equal(0, Count("lazer"));
    }

    [Fact]
    public void A_pickup_is_left_lying_when_that_ammo_is_full()
    {
        Level.Step("goto rocket_item1");
        // Rocket ammo starts at 100, so the pickup is neither used nor removed.
        Assert.Equal(100, Launcher.rocket_ammo);
        Assert.Equal(1, Count("rocket_item1"));
    }

    [Fact]
    public void A_room_stays_shut_while_one_of_its_zombies_lives()
    {
        Script<room1_controller1>("room1_controller").need_enemy1 = 1;
        // DoesNotContain searches all output of 200 frames for the text. The one live zombie keeps
        // wall2 shut and the controller present.
        Assert.DoesNotContain("ALL_KILLED", Printed(() => Run(200)));
        Assert.Equal(0, Script<wall>("wall2").open);
        Assert.NotNull(GameObject.Find("room1_controller"));
    }

    [Fact]
    public void The_arena_keeps_to_its_cap_of_live_zombies_of_a_kind()
    {
        ClearRoom1();
        var arena = Script<room4_controller1>("room4_controller");
        (arena.need_enemy1, arena.need_enemy2, arena.need_enemy3, arena.lim) = (2, 0, 0, 1);
        Level.Step("goto arena_closed");
        Run(120);
        Assert.Single(GameObject.FindGameObjectsWithTag("zombie1"));
        KillAll();
        Run(2);
        // The second zombie1 spawns only after the first dies, and now_enemy1 then counts both.
        Assert.Single(GameObject.FindGameObjectsWithTag("zombie1"));
        Assert.Equal(2, arena.now_enemy1);
    }
}
