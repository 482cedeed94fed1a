// Helpers that play the game as a player does: through the host's scenes and typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Type(params string[] lines)
    {
        lines.ToList().ForEach(Program.Run);
    }

    /// <summary>
    /// What the game prints while the commands run.
    /// </summary>
    public static string Said(params string[] lines)
    {
        TextWriter console = Console.Out;
        var said = new StringWriter();
        Console.SetOut(said);
        try
        {
            Type(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return said.ToString();
    }

    public static void ToMenu()
    {
        Scenes.Start();
        Type("wait 5.2");
    }

    public static void ToTankScreen()
    {
        ToMenu();
        Type("click Play", "wait 2", "click Forest", "wait 2", "click Level1", "wait 2");
    }

    /// <summary>
    /// Opens the level with the tank, buying tank 1 or unlocking all for the others, and unlocking
    /// the forest for a desert level.
    /// </summary>
    public static void ToBattle(int tank = 1, int level = 1, string theme = "Forest")
    {
        ToMenu();
        if (tank > 1 || level > 1)
        {
            Type("click UnlockAll");
        }
        if (theme == "Desert")
        {
            // Desert level n opens once level 20 + n is unlocked.
            PlayerPrefs.SetInt(Constants.MAXUNLOCKEDLEVEL, 20 + level);
        }
        Type("click Play", "wait 2", "click " + theme, "wait 2", "click Level" + level, "wait 2");
        for (int i = 1; i < tank; i++)
        {
            Type("click Next");
        }
        if (!Shown("PlayPanel"))
        {
            Type("click Buy");
        }
        Type("click Select", "wait 2.1");
    }

    public static void Tap(Vector3 point)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(point);
        Type($"tap {screen.x} {screen.y}", "wait 0.02");
    }

    /// <summary>
    /// Lobs a bomb at each enemy, from a tank that fires bombs, and waits for them to land.
    /// </summary>
    public static void BombAllEnemies()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Tap(enemy.transform.position);
            Type("wait 0.5");
        }
        Type("wait 2.5");
    }

    public static GameObject Find(string name)
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).FirstOrDefault(g => g.name == name);
    }

    public static bool Shown(string name)
    {
        return Find(name) != null;
    }

    public static string Text(string name)
    {
        return Find(name).GetComponentInChildren<Text>().text;
    }

    public static void Near(Vector3 expected, Vector3 actual, float within = 0.3f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, was {actual}");
    }
}
