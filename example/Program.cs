// Plays the Unity player: starts at a scene, reads the player's commands, runs frames and prints
// what the screen shows. It holds no game logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Shared output writer that Run sets before anything else. Execute, Click, Pair, Find, Show
    /// and Print all write to it, so no command may run before Run has assigned it.
    /// </summary>
    private static TextWriter screen;

    public static int Main(string[] args)
    {
        return Run(Console.In, Console.Out, args);
    }

    /// <summary>Arguments: [SCENE] [--data FOLDER] [--seed N]. Commands come one a line from input.</summary>
    public static int Run(TextReader input, TextWriter output, params string[] args)
    {
        // Defaults are the "MainMenu" scene and no data folder. Each flag consumes the argument
        // after it, and any other argument replaces the start scene, so the last bare one wins.
        // For example, "HQ --seed 7" starts in HQ with seed 7.
        string start = "MainMenu", data = null;
        int? seed = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else start = args[i];
        }
        screen = output;
        // Reset comes before Register so the scene builders land in a fresh engine. Register comes
        // before LoadScene so the start scene's name is already known.
        Engine.Reset();
        Engine.DataPath = data;
        Engine.Log = output.WriteLine;
        // A given --seed makes UnityEngine.Random repeat the same sequence on every run. Without
        // it, the tick count makes each run differ.
        UnityEngine.Random.InitState(seed ?? Environment.TickCount);
        Scenes.Register();
        SceneManager.LoadScene(start);
        // Runs the first frame, plus any further frames needed while scene loads continue, before
        // the first command is read.
        Settle(null);
        string line;
        // QuitRequested is tested before reading, so no input line is consumed after the game asks
        // to quit.
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Lines are trimmed first, so an indented "#" line is still skipped. Skipped lines are
            // not echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // Echoes each command before its effects, so the transcript pairs every command with
            // the output it caused. "quit" is echoed too.
            output.WriteLine("> " + line);
            if (line == "quit") break;
            Execute(line);
        }
        output.Flush();
        return 0;
    }

    private static void Execute(string line)
    {
        // Words removes quotes and splits on unquoted spaces. Rejoining the rest with single
        // spaces turns a quoted name back into one plain string.
        List<string> words = Words(line);
        string verb = words[0];
        words.RemoveAt(0);
        string rest = string.Join(" ", words);
        GameObject target;
        switch (verb)
        {
            case "click":
                // A Button is clicked through its onClick, subject to Click's checks. Any other
                // object gets a pointer move, press and release, each settled in its own frame so
                // loads caused by one step finish before the next step.
                if ((target = Find(rest)) == null) return;
                Button button = target.GetComponent<Button>();
                if (button != null) Settle(() => Click(button));
                else
                {
                    Settle(() => Engine.Point(target));
                    Settle(() => Engine.Press(0));
                    Settle(() => Engine.Release(0));
                }
                break;
            case "point":
                if ((target = Find(rest)) != null) Settle(() => Engine.Point(target));
                break;
            case "press":
                // The mouse button index defaults to 0 when no number follows.
                Settle(() => Engine.Press(words.Count > 0 ? int.Parse(words[0]) : 0));
                break;
            case "release":
                Settle(() => Engine.Release(words.Count > 0 ? int.Parse(words[0]) : 0));
                break;
            case "key":
                // The key name is parsed to a KeyCode ignoring case, so "escape" and "Escape" give
                // the same key.
                Settle(() => Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)));
                break;
            case "axis":
                // The last two words are the value and the seconds; everything before them is the
                // axis name, which may contain spaces. "axis Mouse ScrollWheel 0.5 2" holds axis
                // "Mouse ScrollWheel" at 0.5 for two seconds, then sets it back to 0.
                string axis = string.Join(" ", words.Take(words.Count - 2));
                Engine.SetAxis(axis, Number(words[words.Count - 2]));
                Wait(Number(words[words.Count - 1]));
                Engine.SetAxis(axis, 0);
                break;
            case "choose":
                // The last word is the option index and the words before it name the object.
                // "choose Scheme Dropdown 1" sets value 1 on "Scheme Dropdown".
                if ((target = Find(string.Join(" ", words.Take(words.Count - 1)))) == null) return;
                Dropdown dropdown = target.GetComponent<Dropdown>();
                int choice = int.Parse(words[words.Count - 1]);
                Settle(() =>
                {
                    // Interactable and active are checked inside the frame, when the input is
                    // applied, not when the command is parsed.
                    if (dropdown.interactable && target.activeInHierarchy) dropdown.value = choice;
                    else screen.WriteLine("'" + target.name + "' is not interactable.");
                });
                break;
            case "trigger":
            case "collide":
                // trigger and collide share the parsing of two object names and differ only in the
                // Engine call.
                GameObject[] pair = Pair(words);
                if (pair == null) return;
                if (verb == "trigger") Settle(() => Engine.Trigger(pair[0], pair[1]));
                else Settle(() => Engine.Collide(pair[0], pair[1]));
                break;
            case "wait":
                Wait(Number(rest));
                break;
            case "show":
                // Settles any pending loads first. With no name the whole scene prints; if the
                // name is not found, Find reports it and Show(null) still prints the whole scene.
                Settle(null);
                Show(rest.Length == 0 ? null : Find(rest));
                break;
            default:
                screen.WriteLine("Unknown command '" + verb + "'.");
                break;
        }
    }

    private static void Click(Button button)
    {
        // A disabled or inactive button never invokes its listeners; a message is printed instead.
        if (button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
        else screen.WriteLine("'" + button.name + "' is not interactable.");
    }

    /// <summary>Runs a frame with the input, then frames until no scene loads any more.</summary>
    private static void Settle(Action input)
    {
        // RunFrame reports whether a scene loaded. Frames continue while the previous one loaded,
        // up to 20 more, so a chain of loads settles and a load that repeats every frame cannot
        // loop forever. Example: input loads A, A loads B, then nothing loads; that is three
        // frames.
        bool loaded = Engine.RunFrame(input);
        for (int i = 0; loaded && i < 20; i++) loaded = Engine.RunFrame(null);
    }

    private static void Wait(float seconds)
    {
        bool loaded = false;
        // Frame count is seconds divided by FrameTime, rounded with Math.Round's default
        // round-half-to-even. At a 0.02 s frame time, 1 second gives 50 frames. Only the last
        // frame's load flag is kept; if that frame loaded, Settle runs more frames.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.QuitRequested; i++) loaded = Engine.RunFrame(null);
        if (loaded) Settle(null);
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    private static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    private static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool quoted = false;
        // The appended space flushes the final word. A double quote toggles quoting and is
        // dropped, so click "Big Red Button 1" yields two words; an empty "" adds no word.
        foreach (char c in line + " ")
        {
            if (c == '"') quoted = !quoted;
            else if (c == ' ' && !quoted)
            {
                if (word.Length > 0) words.Add(word.ToString());
                word.Clear();
            }
            else word.Append(c);
        }
        return words;
    }

    /// <summary>Two names: quoted, or the split of the words where both name an object.</summary>
    private static GameObject[] Pair(List<string> words)
    {
        // Splits are tried from the left and the first one where both halves resolve wins.
        // "trigger TrueCube Validator" splits after the first word. Lookup is used instead of Find
        // so the failed splits print nothing.
        for (int i = 1; i < words.Count; i++)
        {
            GameObject a = Lookup(string.Join(" ", words.Take(i))), b = Lookup(string.Join(" ", words.Skip(i)));
            if (a != null && b != null) return new[] { a, b };
        }
        screen.WriteLine("No two objects named in '" + string.Join(" ", words) + "'.");
        return null;
    }

    private static GameObject Find(string spec)
    {
        GameObject found = Lookup(spec);
        if (found == null) screen.WriteLine("No object named '" + spec + "'.");
        return found;
    }

    /// <summary>A name, or a path "Parent/Child"; "#N" picks the Nth match. Active objects come first.</summary>
    private static GameObject Lookup(string spec)
    {
        // hash > 0 keeps a leading '#' as part of the name. If the text after the last '#' is not
        // an integer, the '#' also stays in the name. "Slot#2" asks for the second match named
        // "Slot".
        int nth = 1, hash = spec.LastIndexOf('#');
        if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out int n))
        {
            nth = n;
            spec = spec.Substring(0, hash);
        }
        // Matching starts at the last segment and walks up the parents. "Slots/Cancel" finds a
        // Cancel whose parent is Slots, and the first segment need not be a root.
        string[] path = spec.Split('/');
        List<GameObject> matches = Engine.LiveObjects().Where(g => Matches(g.transform, path, path.Length - 1)).ToList();
        List<GameObject> active = matches.Where(g => g.activeInHierarchy).ToList();
        // Active matches come first. If fewer than nth are active, the nth of all matches is taken
        // in LiveObjects order, so an inactive object can still be reached.
        if (active.Count >= nth) return active[nth - 1];
        return matches.Count >= nth ? matches[nth - 1] : null;
    }

    private static bool Matches(Transform t, string[] path, int i)
    {
        // Names compare exactly and case-sensitively. Running out of parents before the path is
        // used up fails the match.
        if (t == null || t.name != path[i]) return false;
        return i == 0 || Matches(t.parent, path, i - 1);
    }

    private static void Show(GameObject only)
    {
        screen.WriteLine("--- " + SceneManager.GetActiveScene().name + " ---");
        if (only != null) Print(only.transform, 0);
        else
            foreach (GameObject g in Engine.LiveObjects().ToList())
                if (g.transform.parent == null) Print(g.transform, 0);
        screen.WriteLine("---");
    }

    /// <summary>
    /// White is left out so default colours add nothing to a line.
    /// </summary>
    private static string Tint(Color color) { return color == Color.white ? "" : " color=" + color; }

    private static void Print(Transform t, int depth)
    {
        // An inactive object hides itself and its whole subtree.
        if (!t.gameObject.activeSelf) return;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        // A RectTransform prints its position only when moved off its local origin; other objects
        // always print their world position.
        if (!(t is RectTransform) || t.localPosition != Vector3.zero) line.Append(" at ").Append(t.position);
        if (t.localScale != Vector3.one) line.Append(" scale=").Append(t.localScale);
        // Attributes appear in component order. Disabled Text, Image and Renderer print nothing, a
        // Collider prints only when disabled, and a Camera prints only when it is Camera.main.
        foreach (Component c in t.GetComponents<Component>())
        {
            switch (c)
            {
                case Text text when text.enabled:
                    line.Append(" text=\"").Append(text.text.Replace("\n", "\\n")).Append('"').Append(Tint(text.color));
                    break;
                case Image image when image.enabled:
                    line.Append(" image=").Append(image.sprite ? image.sprite.name : "none").Append(Tint(image.color));
                    break;
                case Button button:
                    line.Append(button.interactable ? " button" : " button(disabled)");
                    break;
                case Dropdown dropdown:
                    line.Append(" dropdown=").Append(dropdown.value).Append(dropdown.interactable ? "" : "(disabled)");
                    break;
                case Renderer renderer when renderer.enabled:
                    Material m = renderer.sharedMaterial;
                    if (m == null) break;
                    line.Append(" material=").Append(m.name).Append(" color=").Append(m.color);
                    if (m.mainTexture) line.Append(" texture=").Append(m.mainTexture.name);
                    // Glow appears only when the emission keyword is on and its colour is not
                    // black.
                    if (m.IsKeywordEnabled("_EMISSION") && m.GetColor("_EmissionColor") != Color.black) line.Append(" glow=").Append(m.GetColor("_EmissionColor"));
                    break;
                case Collider collider when !collider.enabled:
                    line.Append(" collider(off)");
                    break;
                case Camera camera when camera == Camera.main:
                    line.Append(" camera fov=").Append(camera.fieldOfView.ToString(CultureInfo.InvariantCulture)).Append(" effects=[").Append(string.Join(",", Engine.ScreenEffects)).Append("]");
                    break;
            }
        }
        screen.WriteLine(line.ToString());
        // Children print in transform order, indented two spaces per level.
        foreach (Transform child in t) Print(child, depth + 1);
    }
}
