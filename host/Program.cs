// The host program, which plays the engine's part for the game scripts: it loads the first
// scene, runs the frames and takes typed commands, one a line, until the input ends.
using System;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: click NAME | axis Horizontal|Vertical VALUE | tap X Y | wait SECONDS | look | network on|off";
    static readonly string[] WorldTags = { "Player", "Enemy", "Bullet", "Missile", "Bomb", "Wall" };

    public static void Main()
    {
        Scenes.Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Carries out one typed command.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "axis":
                    CF2Input.SetAxis(words[1], float.Parse(words[2]));
                    break;
                case "tap":
                    CF2Input.Tap(float.Parse(words[1]), float.Parse(words[2]));
                    break;
                case "wait":
                    Engine.Run(float.Parse(words[1]));
                    break;
                case "look":
                    Look();
                    break;
                case "network":
                    Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine(Usage);
        }
    }

    /// <summary>
    /// Presses the active button of that name, if it can be pressed.
    /// </summary>
    static void Click(string name)
    {
        Button button = UnityEngine.Object.FindObjectsOfType(typeof(Button)).Cast<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (!button)
        {
            Console.WriteLine("No button " + name + " on screen");
        }
        else if (!button.interactable)
        {
            Console.WriteLine(name + " is locked");
        }
        else
        {
            button.onClick.Invoke();
        }
    }

    /// <summary>
    /// Prints the active screens, then each tank, projectile and wall in the camera's view.
    /// </summary>
    static void Look()
    {
        foreach (Transform screen in Scenes.Canvas.transform)
        {
            Print(screen.gameObject, "");
        }
        Camera camera = Camera.main;
        foreach (GameObject thing in camera ? WorldTags.SelectMany(GameObject.FindGameObjectsWithTag) : new GameObject[0])
        {
            Vector3 point = camera.WorldToScreenPoint(thing.transform.position);
            if (point.z > 0 && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height)
            {
                Console.WriteLine($"{thing.name} at {thing.transform.position}, screen {point.x:F0} {point.y:F0}");
            }
        }
    }

    static void Print(GameObject item, string indent)
    {
        if (!item.activeInHierarchy)
        {
            return;
        }
        Button button = item.GetComponent<Button>();
        Text text = button ? item.GetComponentInChildren<Text>() : item.GetComponent<Text>();
        Image bar = item.GetComponent<Image>();
        string line = indent + item.name;
        if (button)
        {
            line += button.interactable ? " [button]" : " [button, locked]";
        }
        if (text)
        {
            line += $" \"{text.text}\"";
        }
        if (bar)
        {
            line += $" {bar.fillAmount:F1}";
        }
        Console.WriteLine(line);
        // A button's label goes on the button's own line, so its children are not walked.
        if (!button)
        {
            foreach (Transform child in item.transform)
            {
                Print(child.gameObject, indent + "  ");
            }
        }
    }
}
