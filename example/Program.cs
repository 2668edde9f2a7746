// The start: plays the engine's part. It loads the scenes that Scenes.cs builds, reads one command
// a line, applies its input, runs a frame and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // With "--seed N" the draws of UnityEngine.Random repeat from run to run, so the same
        // commands give the same game. Any other arguments are ignored. int.Parse throws here,
        // outside any try, if N is not a whole number.
        if (args.Length == 2 && args[0] == "--seed") UnityEngine.Random.InitState(int.Parse(args[1]));
        Console.Write(Start());
        string line;
        // Reading stops when a handler calls Application.Quit, which sets hasQuit, or when input
        // ends.
        while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
        {
            // A command whose frames throw prints the exception instead of the screen, and the
            // loop goes on with the next line.
            try { Console.Write(Command(line)); }
            catch (Exception e) { Console.WriteLine(e); }
        }
    }

    /// <summary>Loads the main menu, runs its first frame and returns the screen.</summary>
    public static string Start()
    {
        // Register has to come first, because Run loads its scene by the name registered here.
        Scenes.Register();
        Engine.Run("Main Menu");
        // This first frame runs the menu's Start methods before anything is shown.
        Engine.Frame();
        return ShowScreen();
    }

    /// <summary>Runs one command and returns the screen, or says why it changed nothing.</summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // verb is null for a blank line, and the switch then falls to default. rest re-joins the
        // words with single spaces, so "click  New   Game" looks for the label "New Game".
        string verb = words.FirstOrDefault(), rest = string.Join(" ", words.Skip(1));
        Action input;
        int frames = 1;
        try
        {
            switch (verb)
            {
                case "click":
                    // The label must match exactly. Among equal labels, the first active button in
                    // tree order wins.
                    Button button = Find<Button>(b => Label(b) == rest, rest);
                    input = button.onClick.Invoke;
                    break;
                case "type":
                    // "type NAME words..." sets the InputField named NAME to the words after it,
                    // joined by single spaces.
                    InputField field = Named<InputField>(words[1]);
                    string text = string.Join(" ", words.Skip(2));
                    input = () => field.text = text;
                    break;
                case "slide":
                    Slider slider = Named<Slider>(words[1]);
                    float value = Number(words[2]);
                    input = () => slider.value = value;
                    break;
                case "point":
                    RectTransform rect = Named<RectTransform>(words[1]);
                    // The two numbers are fractions across the rect, from its left and bottom
                    // edges. For SV, at position (0,0) with rect (-8,-8,16,16), "point SV 0.5 0.5"
                    // gives (0 - 8 + 8, 0 - 8 + 8) = (0,0), the square's centre.
                    var click = new PointerEventData { position = new Vector2(rect.position.x + rect.rect.x + Number(words[2]) * rect.rect.width,
                        rect.position.y + rect.rect.y + Number(words[3]) * rect.rect.height) };
                    // An object with no click handler takes the command, but nothing happens.
                    input = () => rect.gameObject.GetComponent<IPointerClickHandler>()?.OnPointerClick(click);
                    break;
                case "mouse":
                    // Adding 0.5 aims at the pixel's centre. On a map scene the camera maps x 3.5
                    // to world 16 + (3.5 - 16) * 1 = 3.5, which is cell 3.
                    Vector3 pixel = new Vector3(Number(words[1]) + 0.5f, Number(words[2]) + 0.5f, 0);
                    input = () => Engine.ClickMouse(pixel);
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which is
                    // reported as "Cannot do".
                    KeyCode key = Enum.Parse<KeyCode>(words[1]);
                    input = () => Engine.PressKey(key);
                    break;
                case "axis":
                    // The axis name can hold spaces and the last word is its value, so "axis Mouse
                    // ScrollWheel 1" sets "Mouse ScrollWheel" to 1. The value stays until it is
                    // set again.
                    string axis = string.Join(" ", words.Skip(1).SkipLast(1));
                    float axisValue = Number(words.Last());
                    input = () => Engine.SetAxis(axis, axisValue);
                    break;
                case "wait":
                    // At least one frame always runs, so "wait 0" and "wait 1" both advance one
                    // frame.
                    frames = int.Parse(words[1]);
                    input = null;
                    break;
                default:
                    return "Unknown command: " + line + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Only parse and lookup errors are reported here. Errors raised later, while the
            // frames run, go to Main's catch.
            return "Cannot do: " + line + " (" + e.Message + ")\n";
        }

        // As in Unity, a newly loaded scene is shown after its first frame.
        bool loaded = Engine.Frame(input);
        // A frame that loads a scene is followed by one more, and this repeats while frames keep
        // loading scenes. Clicking a map in the menu therefore runs the load, then the new scene's
        // Start and Update, before the screen is printed.
        for (int i = 1; i < frames || loaded; i++) loaded = Engine.Frame();
        return ShowScreen();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Reads the first Text found on the button or its active children, which is the child that
    /// AddButton gives it.
    /// </summary>
    static string Label(Button button) => button.gameObject.GetComponentInChildren<Text>().text;

    // The objects active in the scene, parents before their children.
    static IEnumerable<GameObject> Shown(IEnumerable<GameObject> level) =>
        level.Where(o => o.activeSelf).SelectMany(o => Shown(o.transform.Cast<Transform>().Select(t => t.gameObject)).Prepend(o));

    /// <summary>
    /// The components of type T on the shown objects, in the same parent-first order.
    /// </summary>
    static IEnumerable<T> Active<T>() => Shown(SceneManager.GetActiveScene().GetRootGameObjects()).Select(o => o.GetComponent<T>()).Where(c => c != null);

    /// <summary>
    /// Throwing ArgumentException lets Command answer "Cannot do" instead of failing.
    /// </summary>
    static T Find<T>(Func<T, bool> match, string what) =>
        Active<T>().FirstOrDefault(match) ?? throw new ArgumentException("no " + typeof(T).Name + " '" + what + "' on the screen");

    /// <summary>
    /// Matches the GameObject's name. With duplicates, the first in tree order is used.
    /// </summary>
    static T Named<T>(string name) where T : Component => Find<T>(c => c.gameObject.name == name, name);

    /// <summary>
    /// Alpha is left out. Each channel is rounded to 0..255, so (1, 0.5, 0) becomes FF, 128
    /// (MathF.Round takes 127.5 to the even 128) and 00, giving "#FF8000".
    /// </summary>
    static string Hex(Color c) => "#" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)MathF.Round(v * 255)).ToString("X2")));

    /// <summary>
    /// The scene's name, its active UI, then what the camera shows of the map, one character a
    /// screen pixel: a space where there is no tile, '.' for white, a letter for each other colour.
    /// </summary>
    static string ShowScreen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (GameObject o in Shown(SceneManager.GetActiveScene().GetRootGameObjects()))
        {
            Text text = o.GetComponent<Text>();
            Texture2D texture = o.GetComponent<RawImage>()?.texture as Texture2D;
            if (o.GetComponent<Button>() != null) screen.AppendLine("[" + Label(o.GetComponent<Button>()) + "]");
            else if (text != null && o.transform.parent?.gameObject.GetComponent<Button>() == null && !string.IsNullOrEmpty(text.text)) screen.AppendLine(text.text);
            if (o.GetComponent<InputField>() != null) screen.AppendLine(o.name + ": \"" + o.GetComponent<InputField>().text + "\"");
            if (o.GetComponent<Slider>() != null) screen.AppendLine(o.name + " = " + o.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
            // A raw image is shown by the colour of its texture's centre pixel.
            if (texture != null) screen.AppendLine(o.name + ": " + Hex(texture.GetPixel(texture.width / 2, texture.height / 2)));
        }

        Tilemap map = Active<Tilemap>().FirstOrDefault();
        // Scenes without a map or camera, such as the main menu, show only their UI.
        if (map == null || Camera.main == null) return screen.ToString();
        var legend = new List<Color>();
        // Rows run from the top down because screen y grows upward.
        for (int y = Screen.height - 1; y >= 0; y--)
        {
            screen.Append(y.ToString().PadLeft(2) + "|");
            for (int x = 0; x < Screen.width; x++)
            {
                // Depth 10 in front of a camera at z -10 reaches the map's plane at z 0.
                Vector3Int cell = map.WorldToCell(Camera.main.ScreenToWorldPoint(new Vector3(x + 0.5f, y + 0.5f, 10)));
                Color color = map.GetColor(cell);
                // Letters go to colours in the order they first appear, reading rows from the top.
                // White never takes a letter.
                if (!legend.Contains(color) && color != Color.white) legend.Add(color);
                screen.Append(!map.HasTile(cell) ? ' ' : color == Color.white ? '.' : (char)('A' + legend.IndexOf(color)));
            }
            screen.AppendLine();
        }
        // The ruler gives the last digit of each column number.
        screen.AppendLine("   " + string.Concat(Enumerable.Range(0, Screen.width).Select(x => x % 10)));
        screen.AppendLine(string.Join("  ", legend.Select((c, i) => (char)('A' + i) + " " + Hex(c))));
        return screen.ToString();
    }
}
