// The engine's player for this machine: loads the splash scene, then runs the typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Scenes.Register runs before the first command, since load can only name the scenes it has
    /// registered. The loop stops at the end of input or once Engine.QuitRequested is set. An
    /// exception from one line is printed and the next line is read, so a malformed command, such
    /// as load with no name, ends only that command.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Execute("load splash");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Execute(string line)
    {
        // Runs of spaces collapse: "  touch   Bouteille " gives the words touch and Bouteille, and
        // rest is every word after the first, rejoined with single spaces. A blank line gives no
        // words and does nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "load":
                Engine.Load(words[1]);
                Engine.Frame();
                break;
            case "wait":
                // The invariant culture makes wait 0.5 mean half a second whatever the machine's
                // locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                // The key name must match a KeyCode member exactly, since this Enum.Parse is
                // case-sensitive; an unknown name throws and Main reports it.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "click":
                // click path Method a b calls Method on the object's scripts with the single
                // string argument "a b"; with only three words, the method is called with no
                // argument.
                if (words.Length > 3) Find(words[1]).SendMessage(words[2], string.Join(" ", words.Skip(3)));
                else Find(words[1]).SendMessage(words[2]);
                Engine.Frame();
                break;
            case "press":
                Find(words[1]).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Engine.Frame();
                break;
            case "type":
                // Unlike the other input commands, typing runs no frame; the text is every word
                // after the path.
                Find(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
                break;
            case "touch":
            case "bump":
                // touch and bump share this path and differ only in the flag, which is true for
                // touch.
                Engine.Contact(GameObject.FindGameObjectWithTag("Player"), Touchable(rest), words[0] == "touch");
                Engine.Frame();
                break;
            case "show":
                Console.WriteLine("scene " + Engine.Scene);
                foreach (Text text in Engine.Visible<Text>())
                {
                    CanvasRenderer r = text.GetComponent<CanvasRenderer>();
                    Transform top = text.transform;
                    while (top.parent != null) top = top.parent;
                    // A prefab copy left at the root, outside any panel, is not drawn.
                    if ((r == null || r.GetAlpha() != 0) && !top.gameObject.name.EndsWith("(Clone)")) Console.WriteLine(text.gameObject.name + ": " + text.text);
                }
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    // A path such as content/0/ask: an object, then a child by index or by name.
    static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject g = GameObject.Find(parts[0]) ?? throw new ArgumentException("no object " + parts[0]);
        foreach (string part in parts.Skip(1))
        {
            int index;
            // A numeric part picks the child at that index; any other part is matched against
            // child names, and the last matching child wins because the scan does not stop at the
            // first.
            Transform t = int.TryParse(part, out index) ? g.transform.GetChild(index) : null;
            if (t == null) foreach (Transform child in g.transform) if (child.gameObject.name == part) t = child;
            g = t?.gameObject ?? throw new ArgumentException("no child " + part + " in " + g.name);
        }
        return g;
    }

    // A scene object, or a prefab instantiated beside the player first, started by one frame.
    static GameObject Touchable(string name)
    {
        GameObject g = GameObject.Find(name);
        if (g != null) return g;
        GameObject prefab = Engine.GetPrefab(name) ?? throw new ArgumentException("nothing named " + name);
        Vector3 at = GameObject.FindGameObjectWithTag("Player").transform.position + new Vector3(0, 0, 1);
        GameObject copy = (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
        Engine.Frame();
        return copy;
    }
}
