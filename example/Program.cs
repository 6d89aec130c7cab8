using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part: loads "preload", then takes `click NAME` and `wait SECONDS` lines and prints what the scene shows.
Scenes.Register();
Engine.Load("preload");
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Blank lines and runs of spaces give no words, so they fall through to the usage line.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A name that is not an active object with a collider makes Click return false, so the usage
    // line is printed instead.
    if (words.Length == 2 && words[0] == "click" && Engine.Click(words[1])) Print();
    else if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
    {
        // The time is rounded to whole 0.02 s frames, so a very small or negative wait runs no
        // frame but still prints.
        Engine.Run(seconds);
        Print();
    }
    else Console.WriteLine("Takes `click NAME` (an object listed with a collider) or `wait SECONDS`.");
}

// The scene, then each active object that shows a text, a sprite or can be clicked (its children fold into it).
static void Print()
{
    Console.WriteLine("scene " + Engine.Scene);
    // An object whose parent is also shown is skipped, because it is printed through its parent's
    // GetComponentInChildren.
    foreach (var g in Engine.Objects.Where(g => Shown(g) && !(g.transform.parent && Shown(g.transform.parent.gameObject))))
    {
        var text = g.GetComponentInChildren<Text>();
        var sprite = g.GetComponentInChildren<SpriteRenderer>();
        Console.WriteLine($"  {g.name}{(g.GetComponent<BoxCollider2D>() ? " (click)" : "")}"
            + (text ? $" \"{(text.color.a == 0 ? "?" : text.text)}\"" : "")
            + (sprite && sprite.sprite ? $" [{sprite.sprite.name}]" : ""));
    }
}

static bool Shown(GameObject g) =>
    g.activeInHierarchy && (g.GetComponent<Text>() || g.GetComponent<SpriteRenderer>() || g.GetComponent<BoxCollider2D>());
