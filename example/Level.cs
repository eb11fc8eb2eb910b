// The level that the start builds, the host's part of loading a scene, and the frame step that
// plays a line of input. Rooms 1 to 4 lie in a row along z.
using System;
using UnityEngine;

public static class Level
{
    /// <summary>
    /// The world position is set before parenting. The stub's parent setter keeps the world place,
    /// so the object ends at (x, y, z) whatever the parent's position, and keeps that offset from
    /// its parent afterwards.
    /// </summary>
    static GameObject Place(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        if (parent != null)
            g.transform.parent = parent.transform;
        return g;
    }

    // A box; with a mass, a Rigidbody too.
    static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, float mass = 0)
    {
        // The box is centred on (x, y, z), so a box of height h placed at y = h / 2 has its base
        // at y 0.
        GameObject g = Place(name, x, y, z);
        g.AddComponent<Collider>().size = new Vector3(width, height, depth);
        if (mass > 0)
            g.AddComponent<Rigidbody>().mass = mass;
        return g;
    }

    /// <summary>
    /// Engine.Scene leaves out a prefab and its children, so their scripts never run and Find
    /// cannot see them. Engine.Copy builds a fresh GameObject without the flag, so instantiated
    /// copies do take part.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        g.prefab = true;
        return g;
    }

    /// <summary>
    /// Program groups the drawn images by this name, so the name is what identifies a picture in
    /// the screen report.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D(32, 32) { name = name };

    public static void Build()
    {
        // Reset comes first, so objects, contacts and input left from an earlier build are gone
        // before the new level is made.
        Engine.Reset();
        GameObject Effect(string name)
        {
            GameObject g = Prefab(Place(name, 0, 0, 0));
            g.AddComponent<Explosion>();
            return g;
        }
        GameObject explosion = Effect("explosion"), smoke = Effect("smoke"), flare = Effect("flare"), blood = Effect("blood"), sound = Effect("sound");
        GameObject hole = Prefab(Place("hole", 0, 0, 0));
        hole.AddComponent<hole_destroy>();
        // Mass 100 gives the corpse a Rigidbody, so Physics.Step moves and pushes its copies.
        GameObject corpse = Prefab(Box("corpse", 0, 1, 0, 0.6f, 2, 0.6f, 100));
        corpse.tag = "trup";
        corpse.AddComponent<zombie_destr>();

        GameObject rocket = Prefab(Box("projectile", 0, 0, 0, 0.2f, 0.2f, 0.2f, 1));
        // The projectile prefabs get the effect prefabs by reference. Engine.Copy keeps references
        // to objects outside the copied hierarchy, so every fired copy points at these same
        // prefabs.
        var rocketScript = rocket.AddComponent<projectile>();
        (rocketScript.explosion, rocketScript.smoke, rocketScript.sound) = (explosion, smoke, sound);
        GameObject plasma = Prefab(Box("lazer", 0, 0, 0, 0.2f, 0.2f, 0.2f, 1));
        var plasmaScript = plasma.AddComponent<lazer>();
        (plasmaScript.explosion, plasmaScript.smoke, plasmaScript.sound) = (explosion, smoke, sound);

        GameObject Body<T>(string name, float width, float height) where T : Component, new()
        {
            // The box is raised by half its height so that its base sits at y 0. With height 2 the
            // centre is at y 1, and for the boss (width 1.5, height 4) it is at y 2.
            GameObject g = Prefab(Box(name, 0, height / 2, 0, width, height, width, 1));
            g.AddComponent<Animation>();
            // The field is set through dynamic because the Component constraint does not expose
            // zombie_end. A T without that field fails at run time with a binder exception, not at
            // compile time.
            dynamic ai = g.AddComponent<T>();
            ai.zombie_end = corpse;
            return g;
        }
        GameObject zombie1 = Body<zombie_test>("zombie1", 0.6f, 2), zombie2 = Body<zombie2_ai>("zombie2", 0.6f, 2), zombie3 = Body<zombie3_ai>("zombie3", 0.6f, 2);
        zombie1.GetComponent<zombie_test>().hp = 100;
        var boss = Body<boss_ai>("boss", 1.5f, 4).GetComponent<boss_ai>();
        (boss.boss_hp_down, boss.boss_hp_up, boss.boss_hp) = (Art("boss_hp_down"), Art("boss_hp_up"), Art("boss_hp"));

        // A centre at y -0.5 and a height of 1 put the floor's top at y 0. A depth of 52 around z
        // 24 spans z -2 to 50, under every wall.
        Box("floor", 0, -0.5f, 24, 12, 1, 52);
        float[] wallZ = { 0, 12, 24, 48, 36 };   // wall5 stands between room 3 and the arena, wall4 at its far end
        // Each wall has mass 1000 against the player's 100, so the player takes most of each push
        // in Physics.Step. Of the overlap, 1000 / 1100 ≈ 0.91 goes to the player and 0.09 to the
        // wall, whichever comes first in the pair.
        for (int i = 0; i < 5; i++)
            Box("wall" + (i + 1), 0, 1.5f, wallZ[i], 12, 3, 1, 1000).AddComponent<wall>();
        // Points 1 and 3 lie at x -3, and points 2 and 4 at x 3. Points 1 and 2 lie at z 12 * room
        // - 4, and points 3 and 4 at 12 * room - 2. For room 2 that gives (-3, 1, 20), (3, 1, 20),
        // (-3, 1, 22) and (3, 1, 22), between wall2 at z 12 and wall3 at z 24.
        for (int room = 1; room <= 4; room++)
            for (int point = 1; point <= 4; point++)
                Place($"room{room}_point{point}", point % 2 == 1 ? -3 : 3, 1, 12 * room - (point < 3 ? 4 : 2));
        // Made with Place, so it has no collider. The three closers after it are massless flat
        // boxes, 0.2 high and 4 by 2 across. The player's box spans y 0 to 2, so it overlaps them
        // whenever it stands over their footprint.
        Place("wall1_closer", 0, 0, 1).AddComponent<wall1_closer>();
        Box("wall2_closer", 0, 0.1f, 15, 4, 0.2f, 2);
        Box("wall3_closer", 0, 0.1f, 27, 4, 0.2f, 2);
        Box("arena_closed", 0, 0.1f, 39, 4, 0.2f, 2);
        Box("rocket_item1", -4, 0.25f, 6, 0.5f, 0.5f, 0.5f).AddComponent<rocket_item>();
        // Unlike rocket_item1, it gets no script.
        Box("plazm_item1", 4, 0.25f, 6, 0.5f, 0.5f, 0.5f);

        // The player starts inside room 1, between wall1 at z 0 and wall2 at z 12. Its centre at y
        // 1 stands its 2-high box on the floor.
        GameObject player = Box("Player", 0, 1, 3, 0.5f, 2, 0.5f, 100);
        player.tag = "Player";
        player.AddComponent<tvar>().sound = sound;
        player.AddComponent<gg_anim>();
        player.AddComponent<Animation>();
        // The camera is a child of the player, so goto carries it along. The MainCamera tag is
        // what look searches for.
        GameObject camera = Place("Main Camera", 0, 1.8f, 3, "MainCamera", player);
        var gui = camera.AddComponent<game_gui>();
        (gui.panel_down, gui.panel_rocket, gui.panel_up, gui.panel_hp, gui.panel_plazm, gui.left_pain, gui.right_pain) =
            (Art("panel_down"), Art("panel_rocket"), Art("panel_up"), Art("panel_hp"), Art("panel_plazm"), Art("left_pain"), Art("right_pain"));
        camera.AddComponent<crosshair>().crosshairTexture = Art("crosshair");
        camera.AddComponent<cursor_stop>();
        // The launcher is a child of the camera, so look turns and aims it too.
        GameObject launcherObject = Place("launcher", 0, 1.8f, 3, "launcher", camera);
        launcherObject.AddComponent<Animation>();
        var launcher = launcherObject.AddComponent<MessileLauncher>();
        (launcher.projectile, launcher.lazer, launcher.gg, launcher.exp, launcher.smke, launcher.ef_flare, launcher.blood_ef, launcher.hole) =
            (rocket.rigidbody, plasma.rigidbody, player, explosion, smoke, flare, blood, hole);
        launcher.rocket_ammo = launcher.plazm_ammo = 100;
        // Each gun hangs under the camera at (0.2, 1.6, 3.3) in world terms at build time, with
        // its part 0.1 further along z. The layer is set on the part after Place returns, since
        // Place takes no layer.
        void Gun<T>(string name, string tag, string partTag, int layer) where T : Component, new()
        {
            GameObject gun = Place(name, 0.2f, 1.6f, 3.3f, tag, camera);
            gun.AddComponent<Animation>();
            gun.AddComponent<T>();
            Place(name + "_part", 0.2f, 1.6f, 3.4f, partTag, gun).layer = layer;
        }
        Gun<weapon_anim>("gun", "gun", "gun1_part", 0);
        Gun<weapon2_anim>("gun2", "gun2", "gun2_part", 11);
        Gun<weapon3_anim>("rukiGun3", "Untagged", "gun3_part", 11);
        // A bare object at z 2, with nothing but its transform.
        Place("temple", 0, 0, 2);

        // The controller sits at z 12 * room - 6, the middle of its room: z 6 for room 1, and z 42
        // for the arena between wall5 at 36 and wall4 at 48. Only room 1's controller starts
        // enabled. Engine.Frame neither starts nor updates a disabled script, so the others stay
        // idle until something enables them.
        dynamic Room<T>(int room) where T : Component, new()
        {
            dynamic controller = Place($"room{room}_controller", 0, 2, 12 * room - 6).AddComponent<T>();
            (controller.enemy1, controller.enemy2, controller.enemy3, controller.enabled) = (zombie1, zombie2, zombie3, room == 1);
            return controller;
        }
        Room<room1_controller1>(1);
        Room<room2_controller1>(2).need_enemy2 = 2;
        Room<room3_controller1>(3).need_enemy3 = 2;
        // The arena gets the boss prefab's own object, not a copy.
        dynamic arena = Room<room4_controller1>(4);
        (arena.obj_boss, arena.need_enemy2, arena.need_enemy3) = (boss.gameObject, 2, 2);

        // The walker has a CharacterController and no Rigidbody, so Physics.Step skips its pairs
        // with massless boxes such as the floor and pads. Only its own Move keeps it out of them.
        GameObject walker = Place("walker", 3, 1, 6);
        walker.AddComponent<CharacterController>().size = new Vector3(0.6f, 2, 0.6f);
        walker.AddComponent<Animation>();
        walker.AddComponent<zombie_ai>();

        // Main is called directly, once, after every field above is set and before any frame runs.
        // Start and the other messages come later from Engine.Frame.
        launcher.Main();
    }

    // One frame: `1` `2` `3` `esc` `fire` press that key or button; `goto NAME` puts the player where
    // NAME stands, `look NAME` turns the view to it.
    public static void Step(string line)
    {
        // Input is cleared on each line, so a key counts only in the frame of the line that names
        // it. An empty line runs a frame with nothing held.
        Input.held.Clear();
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length; i++)
        {
            // goto and look take the next word as a name and skip past it. A missing word, or a
            // name not in the scene, throws here before the frame runs.
            if (words[i] == "goto")
            {
                Transform player = GameObject.FindGameObjectWithTag("Player").transform;
                Vector3 there = GameObject.Find(words[++i]).transform.position;
                // Only x and z change, so the player keeps its height. For example, goto
                // room2_point1 puts it at (-3, 1, 20), and its camera and guns follow as children.
                player.position = new Vector3(there.x, player.position.y, there.z);
            }
            else if (words[i] == "look")
            {
                Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
                // The camera's world rotation is set toward the target, with no roll, and the
                // launcher and guns below the camera turn with it.
                camera.rotation = Quaternion.LookRotation(GameObject.Find(words[++i]).transform.position - camera.position);
            }
            else
                Input.held.Add(words[i] == "esc" ? "escape" : words[i] == "fire" ? "Fire1" : words[i]);
        }
        // The frame runs only after every word is handled, so any move or turn on this line is in
        // place before its scripts run.
        Engine.Frame();
    }
}
