// The phone's display and touch, as text: prints the active UI and carries out the commands read
// from standard input, one a line, between frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace Player
{
    public class TextScreen
    {
        private readonly Func<float, bool> _runFor;

        /// <param name="runFor">Runs the frame loop for the given seconds; false once the game quit.</param>
        public TextScreen(Func<float, bool> runFor)
        {
            _runFor = runFor;
        }

        public bool Quit { get; private set; }

        /// <summary>
        /// Carries out one command line.
        /// </summary>
        public void Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            try
            {
                switch (words[0])
                {
                    case "screen": Console.Write(Describe()); break;
                    case "click": InputDriver.Click(Find(words[1])); break;
                    case "type": TypeText(Find(words[1]), words.Length > 2 ? words[2] : ""); break;
                    case "slide": Find(words[1]).GetComponent<Slider>().value = Number(words[2]); break;
                    case "drag": Drag(Find(words[1]), Find(words[2])); break;
                    case "hold": Hold(Find(words[1]), Number(words[2])); break;
                    case "tap": InputDriver.Tap(); _runFor(0f); break;
                    case "key": InputDriver.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); _runFor(0f); break;
                    case "touch": InputDriver.Touch(int.Parse(words[1], CultureInfo.InvariantCulture)); _runFor(0f); break;
                    case "wait": _runFor(Number(words[1])); break;
                    case "quit": Quit = true; break;
                    default: Console.WriteLine("? commands: screen, click NAME, type NAME TEXT, slide NAME VALUE, drag NAME TARGET, hold NAME SECONDS, tap, key KEYCODE, touch COUNT, wait SECONDS, quit"); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is KeyNotFoundException)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        private static void TypeText(GameObject target, string text)
        {
            var field = target.GetComponent<TMP_InputField>();
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }

        private void Drag(GameObject from, GameObject to)
        {
            Vector2 start = InputDriver.PositionOf(from), end = InputDriver.PositionOf(to);
            InputDriver.BeginDrag(from);
            const int steps = 5;
            for (int i = 1; i <= steps; i++)
            {
                _runFor(0f);
                InputDriver.DragTo(start + (end - start) * ((float)i / steps));
            }
            InputDriver.EndDrag(end);
            _runFor(0f);
        }

        private void Hold(GameObject target, float seconds)
        {
            InputDriver.PointerDown(target);
            _runFor(seconds);
            InputDriver.PointerUp(target);
            _runFor(0f);
        }

        /// <summary>
        /// The active object named NAME, or whose path ends with NAME (a/b); "NAME#2" is the second.
        /// </summary>
        public static GameObject Find(string name)
        {
            int index = 1;
            int hash = name.LastIndexOf('#');
            if (hash > 0)
            {
                index = int.Parse(name.Substring(hash + 1), CultureInfo.InvariantCulture);
                name = name.Substring(0, hash);
            }
            var matches = new List<GameObject>();
            foreach (var root in HeadlessLoop.SceneRoots())
                Collect(root.transform, "", name, matches);
            if (matches.Count < index)
                throw new KeyNotFoundException("no active object " + name + (index > 1 ? " #" + index : ""));
            return matches[index - 1];
        }

        private static void Collect(Transform t, string parentPath, string name, List<GameObject> matches)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            string path = parentPath + "/" + t.name;
            if (t.name == name || path.EndsWith("/" + name, StringComparison.Ordinal))
                matches.Add(t.gameObject);
            foreach (Transform child in t)
                Collect(child, path, name, matches);
        }

        /// <summary>
        /// Each active object that carries a button, toggle, slider, input field or text (named with
        /// its parent, as a click names it), indented under the nearest such ancestor, with its
        /// text and state.
        /// </summary>
        public static string Describe()
        {
            var text = new StringBuilder();
            foreach (var root in HeadlessLoop.SceneRoots())
                Describe(root.transform, 0, text);
            return text.ToString();
        }

        private static void Describe(Transform t, int depth, StringBuilder text)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            string line = DescribeObject(t.gameObject);
            if (line != null)
            {
                text.Append(' ', depth * 2).Append(line).Append('\n');
                depth++;
            }
            foreach (Transform child in t)
                Describe(child, depth, text);
        }

        private static string DescribeObject(GameObject gameObject)
        {
            var parts = new List<string>();
            foreach (var component in gameObject.GetComponents<Component>())
            {
                var behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.enabled)
                    continue;
                if (component is Button)
                    parts.Add("[button" + (((Button)component).interactable ? "" : ", disabled") + "]");
                else if (component is Toggle)
                    parts.Add("[toggle " + (((Toggle)component).isOn ? "on" : "off") + "]");
                else if (component is Slider)
                    parts.Add("[slider " + ((Slider)component).value.ToString("0.##", CultureInfo.InvariantCulture) + "]");
                else if (component is TMP_InputField)
                    parts.Add("[input \"" + ((TMP_InputField)component).text + "\"]");
                else if (component is TMP_Text)
                    parts.Add("\"" + ((TMP_Text)component).text + "\"");
                else if (component is Text)
                    parts.Add("\"" + ((Text)component).text + "\"");
            }
            var parent = gameObject.transform.parent;
            string name = parent == null ? gameObject.name : parent.name + "/" + gameObject.name;
            return parts.Count == 0 ? null : name + " " + string.Join(" ", parts);
        }
    }
}
