// The start: builds the level and plays it, a frame for each line of standard input; then shows the
// last frame's screen and where each scene object stands.
using System;
using System.Linq;
using UnityEngine;

Level.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    Level.Step(line);
    if (Application.loadedLevelName != null)
    {
        Console.WriteLine("LoadLevel " + Application.loadedLevelName);
        return;
    }
}
Console.WriteLine("-- screen");
foreach (var drawn in GUI.drawn.GroupBy(d => d.image.name))
    Console.WriteLine($"{drawn.Key} x{drawn.Count()}");
Console.WriteLine("-- scene");
foreach (GameObject g in Engine.Scene())
    Console.WriteLine($"{g.name} {g.transform.position}");
