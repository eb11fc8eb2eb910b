// What the tests share: a new level for each test, and ways to play it as the start does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play() => Level.Build();

    protected static MessileLauncher Launcher => Script<MessileLauncher>("launcher");
    protected static game_gui Gui => Script<game_gui>("Main Camera");
    protected static Transform Player => GameObject.Find("Player").transform;

    protected static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Run(int frames, string line = "")
    {
        for (int i = 0; i < frames; i++)
            Level.Step(line);
    }

    // Plays idle frames until the condition holds; false if it never does within the frames given.
    protected static bool RunUntil(Func<bool> condition, int frames)
    {
        for (int i = 0; i < frames && !condition(); i++)
            Level.Step("");
        return condition();
    }

    protected static int Count(string name) => Engine.Scene().Count(g => g.name == name);
    protected static int Drawn(string texture) => GUI.drawn.Count(d => d.image.name == texture);
    protected static float[] Speeds(Component c) => c.animation.Cast<AnimationState>().Select(s => s.speed).ToArray();

    // Holds fire with the weapon in hand and turns to the target in the frame that its shot leaves.
    protected static void FireAt(string target)
    {
        while (Launcher.rel + 1 < Launcher.my_rel)
            Level.Step("fire");
        Level.Step("look " + target + " fire");
    }

    // Puts a copy of a prefab of the level (a zombie kind, boss or corpse) in the scene, facing the player.
    protected static GameObject Spawn(string kind, float x, float z)
    {
        var arena = Script<room4_controller1>("room4_controller");
        GameObject prefab = kind switch
        {
            "zombie1" => arena.enemy1, "zombie2" => arena.enemy2, "zombie3" => arena.enemy3, "boss" => arena.obj_boss,
            _ => arena.obj_boss.GetComponent<boss_ai>().zombie_end,
        };
        var place = new Vector3(x, prefab.transform.position.y, z);
        var g = (GameObject)UnityEngine.Object.Instantiate(prefab, place, Quaternion.LookRotation(new Vector3(Player.position.x - x, 0, Player.position.z - z)));
        g.name = kind;
        if (kind.StartsWith("zombie"))
            g.tag = kind;
        return g;
    }

    protected static void KillAll()
    {
        foreach (string kind in new[] { "zombie1", "zombie2", "zombie3" })
            foreach (GameObject zombie in GameObject.FindGameObjectsWithTag(kind))
                ((dynamic)zombie.GetComponent(kind == "zombie1" ? "zombie_test" : kind + "_ai")).hp = 0;
    }

    // Room 1 with no quota: it is cleared at once and spawns nothing.
    protected static void ClearRoom1()
    {
        Script<room1_controller1>("room1_controller").need_enemy1 = 0;
        Level.Step("");
    }

    protected static string Printed(Action play)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
