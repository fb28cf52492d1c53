/*
 * Runs the game without a window. It reads options and an input script, loads the first scene
 * through the engine hooks, steps frames at a fixed 60 a second while applying timed input, and
 * prints text snapshots of the screen. Main parses everything first, so a bad option or a bad
 * script line ends with exit code 2 before any scene exists. Run drives the frames and hands each
 * due event to InputScript.Apply, except "screen" events, which print a snapshot after that
 * frame's Step. Screen builds each snapshot only from what the engine's Find calls return, and a
 * final snapshot is printed after Run ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameHost
{
    /// <summary>
    /// The start: does the engine's part (loads the first scene, runs frames from an input script)
    /// and prints what the screen shows.
    /// usage: Host [--scene NAME] [--seconds N] [--input FILE] [--seed N] [--data DIR]
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Invariant culture keeps number parsing and printing the same on every machine, so
        /// "--seconds 1.5" and "t=0.50s" never depend on a locale that writes a decimal comma.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static int Main(string[] args)
        {
            // Defaults are the scene "loading", no input script (an empty event list) and a "save"
            // folder under the current directory.
            string scene = "loading", input = null, data = Path.Combine(Directory.GetCurrentDirectory(), "save");
            double seconds = 30;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Every option takes a value, and the value is read before the switch, so an
                    // option with nothing after it throws. The i++ in the switch steps past the
                    // value, which is why the default case names args[i - 1]. For "--seed 7
                    // --seconds 5", i goes 0, then 2, and stops at 4.
                    string value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException("missing value for " + args[i]);
                    switch (args[i++])
                    {
                        case "--scene": scene = value; break;
                        case "--seconds": seconds = double.Parse(value, Inv); break;
                        case "--input": input = value; break;
                        // The seed reaches UnityEngine.Random before any scene is built, so every
                        // random call made by scene code follows it.
                        case "--seed": UnityEngine.Random.InitState(int.Parse(value, Inv)); break;
                        case "--data": data = Path.GetFullPath(value); break;
                        default: throw new ArgumentException("unknown option " + args[i - 1]);
                    }
                }
                // The script is parsed before the engine is touched, so a file error or a bad line
                // ends the run here.
                List<InputEvent> events = input == null ? new List<InputEvent>() : InputScript.Parse(File.ReadAllLines(input));
                HostHooks.DataPath = data;
                Scenes.Register();
                HostHooks.LoadFirstScene(scene);
                Run(events, seconds, Console.Out);
                // A final snapshot is always written after Run, whether the time ran out or the
                // game quit.
                Console.Write(Screen());
                return 0;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IOException)
            {
                Console.Error.WriteLine("error: " + e.Message);
                return 2;
            }
        }

        /// <summary>Runs frames for the given seconds (or until Quit), applying each event in its frame.</summary>
        public static void Run(List<InputEvent> events, double seconds, TextWriter screenOut)
        {
            // One frame is 1/60 s, so 30 s gives 1800 frames and 0.5 s gives 30.
            int frames = (int)Math.Round(seconds * 60);
            int next = 0;
            for (int f = 1; f <= frames && !HostHooks.QuitRequested; f++)
            {
                // Frame f ends at f/60 s, and every event timed at or before that is applied
                // before this frame's Step. An event at 0.5 s therefore goes in frame 30, and one
                // at 0 or below goes in frame 1. The 1e-9 absorbs rounding between the parsed time
                // and f / 60.0.
                double now = f / 60.0;
                List<InputEvent> screens = new List<InputEvent>();
                // The list is sorted by time, so the loop stops at the first later event. Events
                // after the last frame, or after a quit, are never applied.
                while (next < events.Count && events[next].Time <= now + 1e-9)
                {
                    InputEvent e = events[next++];
                    // Snapshot requests wait until after Step, so they show the frame's result,
                    // including input applied in that same frame. Several "screen" lines at one
                    // time each print a snapshot.
                    if (e.Command == "screen") screens.Add(e); else InputScript.Apply(e);
                }
                HostHooks.Step();
                foreach (InputEvent s in screens) screenOut.Write(Screen());
            }
            // The loop also ends early once the game asks to quit, and this line records that in
            // the output.
            if (HostHooks.QuitRequested) screenOut.WriteLine("[host] the game quit");
        }

        static string Name(Component c) { return c.gameObject.name; }

        /// <summary>What a player would see, as text.</summary>
        public static string Screen()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine(string.Format(Inv, "=== screen: scene {0}, t={1:0.00}s ===", HostHooks.ActiveScene, Time.time));
            // Only the first object tagged "Player" that the engine finds is shown. With none, the
            // line is left out.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
                s.AppendLine(string.Format(Inv, "player {0} at {1} rotation {2:0.0}", player.name, player.transform.position, player.transform.eulerAngles.z));
            foreach (TextMeshProUGUI t in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>())
                if (!string.IsNullOrEmpty(t.text)) s.AppendLine("text " + Name(t) + ": " + t.text.Replace("\n", " / "));
            foreach (Slider x in UnityEngine.Object.FindObjectsOfType<Slider>()) s.AppendLine(string.Format(Inv, "slider {0}: {1:0.00}", Name(x), x.value));
            foreach (Toggle x in UnityEngine.Object.FindObjectsOfType<Toggle>()) s.AppendLine("toggle " + Name(x) + ": " + x.isOn);
            foreach (TMP_Dropdown x in UnityEngine.Object.FindObjectsOfType<TMP_Dropdown>())
                s.AppendLine("dropdown " + Name(x) + ": " + x.value + (x.value < x.options.Count ? " (" + x.options[x.value].text + ")" : ""));
            foreach (Image x in UnityEngine.Object.FindObjectsOfType<Image>())
                if (x.GetComponent<Button>() == null) s.AppendLine("image " + Name(x) + ": " + x.color);
            foreach (RawImage x in UnityEngine.Object.FindObjectsOfType<RawImage>())
                s.AppendLine("rawimage " + Name(x) + ": " + (x.texture == null ? "none" : x.texture.width + "x" + x.texture.height));
            List<string> buttons = UnityEngine.Object.FindObjectsOfType<Button>().Select(b => Name(b)).ToList();
            if (buttons.Count > 0) s.AppendLine("buttons: " + string.Join(", ", buttons));
            EventSystem es = EventSystem.current;
            GameObject sel = es == null ? null : es.currentSelectedGameObject;
            // Printed only when an EventSystem exists. The selected object's Image colour is added
            // so that a highlight change shows in the output.
            if (es != null) s.AppendLine("selected: " + (sel == null ? "none" : sel.name + (sel.GetComponent<Image>() != null ? " " + sel.GetComponent<Image>().color : "")));
            s.AppendLine(string.Format(Inv, "display: {0}x{1} fullscreen {2} volume {3:0.00} cursor {4}", UnityEngine.Screen.width, UnityEngine.Screen.height,
                UnityEngine.Screen.fullScreen, AudioListener.volume, Cursor.visible ? "shown" : "hidden"));
            // Counts found objects by name in ordinal order, so the line does not depend on the
            // order in which objects were created. Three objects named Enemy print as "Enemy x3",
            // and a single one as its bare name.
            IEnumerable<string> counts = UnityEngine.Object.FindObjectsOfType<GameObject>().GroupBy(g => g.name).OrderBy(g => g.Key, StringComparer.Ordinal)
                .Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
            s.AppendLine("objects: " + string.Join(", ", counts));
            s.AppendLine("exceptions logged: " + HostHooks.ExceptionCount);
            return s.ToString();
        }
    }

    /// <summary>
    /// One timed line from the input script: Time in seconds, the command word, its arguments, and
    /// the 1-based source line kept for error messages.
    /// </summary>
    public class InputEvent
    {
        public double Time;
        public string Command;
        public string[] Args;
        public int Line;
    }

    /// <summary>
    /// One event a line: "&lt;seconds&gt; &lt;command&gt; [args]", '#' starts a comment. Commands:
    /// key K down|up, type TEXT, mouse X Y, axis NAME V, button NAME, joystick NAME|none,
    /// click OBJECT, set OBJECT VALUE, screen.
    /// </summary>
    public static class InputScript
    {
        /// <summary>
        /// Parse rejects any other command word, so Apply never meets an unknown command.
        /// </summary>
        static readonly string[] Commands = { "key", "type", "mouse", "axis", "button", "joystick", "click", "set", "screen" };

        public static List<InputEvent> Parse(IEnumerable<string> lines)
        {
            List<InputEvent> events = new List<InputEvent>();
            int n = 0;
            foreach (string raw in lines)
            {
                n++;
                // Everything after the first '#' is dropped, so text given to "type" cannot
                // contain '#'. Blank and comment-only lines are skipped but still counted for line
                // numbers.
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                // Splits on whitespace into at most three parts: time, command and the rest. "1.5
                // type hello world" therefore keeps "hello world" whole for type, while other
                // commands split the rest again into separate arguments.
                string[] parts = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || !Commands.Contains(parts[1]))
                    throw new FormatException("line " + n + ": unknown command: " + raw);
                // double.Parse throws FormatException for a bad time, which Main reports like any
                // other script error.
                InputEvent e = new InputEvent
                {
                    Time = double.Parse(parts[0], CultureInfo.InvariantCulture), Command = parts[1], Line = n,
                    Args = parts.Length > 2 ? (parts[1] == "type" ? new[] { parts[2] } : parts[2].Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) : new string[0]
                };
                // Key lines are checked here so that a bad key name or a missing down/up fails at
                // load, not mid-run. ParseKey's result is used only as a check and is parsed again
                // in Apply.
                if (e.Command == "key") { ParseKey(e); if (e.Args.Length < 2 || (e.Args[1] != "down" && e.Args[1] != "up")) throw new FormatException("line " + n + ": key needs down or up"); }
                events.Add(e);
            }
            // OrderBy is a stable sort, so events with the same time keep their order from the
            // file.
            return events.OrderBy(e => e.Time).ToList();
        }

        static KeyCode ParseKey(InputEvent e)
        {
            KeyCode k;
            // Key names match KeyCode members without regard to case, so "space" and "Space" both
            // work.
            if (e.Args.Length == 0 || !Enum.TryParse(e.Args[0], true, out k)) throw new FormatException("line " + e.Line + ": unknown key");
            return k;
        }

        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        public static void Apply(InputEvent e)
        {
            // a0 is an empty string when there are no arguments, so "type" or "button" with
            // nothing after it passes an empty string on.
            string a0 = e.Args.Length > 0 ? e.Args[0] : "";
            switch (e.Command)
            {
                case "key": if (e.Args[1] == "down") HostHooks.KeyDown(ParseKey(e)); else HostHooks.KeyUp(ParseKey(e)); break;
                case "type": HostHooks.Type(a0); break;
                // Mouse and axis numbers are parsed only now, when the event is applied, not when
                // the script is read.
                case "mouse": HostHooks.MouseTo(F(e.Args[0]), F(e.Args[1])); break;
                case "axis": HostHooks.SetAxis(a0, F(e.Args[1])); break;
                case "button": HostHooks.PressButton(a0); break;
                // "joystick none" passes no names, which leaves an empty joystick list. Any other
                // word sets a list of just that one name.
                case "joystick": if (a0 == "none") HostHooks.SetJoysticks(); else HostHooks.SetJoysticks(a0); break;
                case "click": Click(a0, e.Line); break;
                case "set": Set(a0, e.Args.Length > 1 ? e.Args[1] : "", e.Line); break;
            }
        }

        /// <summary>Clicks the active Button of that name, as a pointer click.</summary>
        public static void Click(string name, int line = 0)
        {
            // FindObjectsOfType returns only components on active objects, so a hidden button
            // cannot be clicked. With several of the same name, the first one found wins. Invoking
            // onClick runs its listeners directly, with no pointer event.
            Button b = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(x => x.gameObject.name == name);
            if (b == null) throw new ArgumentException("line " + line + ": no active button named " + name);
            b.onClick.Invoke();
        }

        /// <summary>Sets an active Slider, Toggle or TMP_Dropdown, as a user drags or picks.</summary>
        public static void Set(string name, string value, int line = 0)
        {
            // Buttons are excluded because they are Selectables too and could share a name with
            // the control meant here. The first other active Selectable of that name is used, and
            // any type not handled below falls through to the error.
            Selectable s = UnityEngine.Object.FindObjectsOfType<Selectable>().FirstOrDefault(x => x.gameObject.name == name && !(x is Button));
            // A Toggle turns on for "1", "on" or "true" in any case, and turns off for anything
            // else. Dropdown values are option indexes.
            if (s is Slider sl) sl.value = F(value);
            else if (s is Toggle t) t.isOn = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "on";
            else if (s is TMP_Dropdown d) d.value = int.Parse(value, CultureInfo.InvariantCulture);
            else throw new ArgumentException("line " + line + ": no active slider, toggle or dropdown named " + name);
        }
    }
}
