using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MinisRun.Player
{
    // The Unity player's part: starts the game at its first scene, runs frames, passes taps and keys
    // to it and prints what the screen shows. Commands, one a line: wait <seconds>, tap <path>,
    // tap <Type>.<Method> [argument], tap <path of a text> <words>, hold <path> <seconds>,
    // key <KeyCode>, screen, quit.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The first argument, if any, names the scene to start at instead of the first one.
            if (args.Length > 0)
                GameStart.Run(args[0]);
            else
                GameStart.Run();
            PlayerLoop.Tick();
            Console.WriteLine("MinisRun started");
            string line;
            while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                string argument = parts.Length > 1 ? parts[1].Trim() : "";
                switch (parts[0])
                {
                    case "wait":
                        Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "tap":
                        Tap(argument, 1);
                        break;
                    case "hold":
                        int space = argument.LastIndexOf(' ');
                        Tap(argument.Substring(0, space), Frames(float.Parse(argument.Substring(space + 1), CultureInfo.InvariantCulture)));
                        break;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                        PlayerLoop.Tick();
                        break;
                    case "screen":
                        Screen();
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + parts[0]);
                        break;
                }
            }
            return 0;
        }

        static void Wait(float seconds)
        {
            for (int frames = Frames(seconds); frames > 0 && !PlayerLoop.QuitRequested; frames--)
                PlayerLoop.Tick();
        }

        static int Frames(float seconds) => Math.Max(1, (int)Math.Round(seconds / PlayerLoop.FrameTime));

        // A path names an active GameObject, which gets a pointer down, frames held (one for a tap),
        // up and click; else Type.Method [argument] is the tap of a shown, interactable button wired
        // in the editor to that public method of a component of that type, or the call of
        // SROptions.Current as the debug panel makes it. The frame of the tap then runs. As in Unity,
        // an exception in a handler is logged.
        static void Tap(string argument, int frames)
        {
            try
            {
                GameObject target = Find(argument);
                if (target != null)
                    TapObject(target, frames);
                else if (!CallMethod(argument, frames) && !TapWord(argument, frames))
                {
                    Console.WriteLine("nothing to tap: " + argument);
                    return;
                }
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.Error.WriteLine("Exception: " + cause.GetType().Name + ": " + cause.Message + "\n" + cause.StackTrace);
            }
            PlayerLoop.Tick();
        }

        // <path of a text> <words>: a tap on the middle of the last letter of those words where they
        // first appear in the text (so "See our partners" taps the word partners after "See our").
        static bool TapWord(string argument, int frames)
        {
            string[] words = argument.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            GameObject target = words.Length > 1 ? Find(words[0]) : null;
            TMP_Text text = target != null ? target.GetComponent<TMP_Text>() : null;
            if (text == null)
                return false;
            TMP_CharacterInfo[] chars = text.textInfo.characterInfo;
            var plain = new System.Text.StringBuilder();
            foreach (TMP_CharacterInfo c in chars)
                plain.Append(c.character);
            int index = plain.ToString().IndexOf(words[1], StringComparison.Ordinal);
            if (index < 0)
                return false;
            index += words[1].Length - 1;
            Input.mousePosition = text.transform.position + (chars[index].bottomLeft + chars[index].topRight) / 2f;
            TapObject(target, frames);
            return true;
        }

        // As GameObject.Find, but where several active objects match the path, the one a finger
        // touches: the nearest to the middle of the screen, where its canvas is.
        static GameObject Find(string path)
        {
            GameObject found = null;
            float nearest = float.MaxValue;
            foreach (GameObject root in PlayerLoop.Roots)
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    string full = "/" + PathOf(t);
                    float distance = (t.position - root.transform.position).sqrMagnitude;
                    if ((path.StartsWith("/") ? full == path : full.EndsWith("/" + path)) && distance < nearest)
                    {
                        found = t.gameObject;
                        nearest = distance;
                    }
                }
            return found;
        }

        static void TapObject(GameObject target, int frames)
        {
            var eventData = new PointerEventData(EventSystem.current);
            foreach (IPointerDownHandler handler in Handlers<IPointerDownHandler>(target))
                handler.OnPointerDown(eventData);
            // A finger stays down for at least a frame: what is held (HoldableButton) sees it.
            for (; frames > 0 && !PlayerLoop.QuitRequested; frames--)
                PlayerLoop.Tick();
            foreach (IPointerUpHandler handler in Handlers<IPointerUpHandler>(target))
                handler.OnPointerUp(eventData);
            foreach (IPointerClickHandler handler in Handlers<IPointerClickHandler>(target))
                handler.OnPointerClick(eventData);
        }

        // As in Unity's event system, the handlers of the tapped object, or else of the nearest
        // parent that has any.
        static List<T> Handlers<T>(GameObject target) where T : class
        {
            var found = new List<T>();
            for (Transform t = target.transform; t != null && found.Count == 0; t = t.parent)
                foreach (T handler in t.gameObject.GetComponents<T>())
                    if (!(handler is Behaviour behaviour) || behaviour.enabled)
                        found.Add(handler);
            return found;
        }

        static bool CallMethod(string argument, int frames)
        {
            string[] words = argument.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            int dot = words[0].LastIndexOf('.');
            if (dot <= 0)
                return false;
            Type type = FindType(words[0].Substring(0, dot));
            string value = words.Length > 1 ? words[1] : null;
            if (type != null && type.Name != "SROptions")
            {
                Button button = WiredButton(type, words[0].Substring(dot + 1), value);
                if (button != null)
                    TapObject(button.gameObject, frames);
                return button != null;
            }
            object target = type?.GetProperty("Current", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            if (target == null)
                return false;
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != words[0].Substring(dot + 1) || parameters.Length != (value == null ? 0 : 1))
                    continue;
                method.Invoke(target, value == null ? null : new[] { Parse(value, parameters[0].ParameterType) });
                return true;
            }
            return false;
        }

        static object Parse(string value, Type type) =>
            type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

        static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                    if (type != null && (type.Name == name || type.FullName == name))
                        return type;
            }
            return null;
        }

        // A shown, interactable button wired in the editor to that method (with that argument, where
        // one is given) of a component of that type; the last one found is the one drawn on top.
        static Button WiredButton(Type type, string method, string argument)
        {
            Button found = null;
            foreach (GameObject root in PlayerLoop.Roots)
                foreach (Button button in root.GetComponentsInChildren<Button>())
                    if (button.enabled && button.IsInteractable() && button.onClick.Sends(type, method, argument))
                        found = button;
            return found;
        }

        // Every active screen with the texts and the tappable objects under it that belong to no
        // other screen.
        static void Screen()
        {
            foreach (GameObject root in PlayerLoop.Roots)
                foreach (MonoBehaviour screen in root.GetComponentsInChildren<MonoBehaviour>())
                {
                    if (!(screen is BaseDialog || screen is MidenoDialogControllerAbstract))
                        continue;
                    Console.WriteLine("screen " + screen.GetType().Name + " " + PathOf(screen.transform));
                    PrintContents(screen.transform);
                }
        }

        static void PrintContents(Transform t)
        {
            bool tappable = false;
            foreach (Component component in t.gameObject.GetComponents<Component>())
            {
                string text = component is Text uiText ? uiText.text : component is TMP_Text tmpText ? tmpText.text : null;
                if (!string.IsNullOrEmpty(text))
                    Console.WriteLine("  text \"" + text.Replace("\n", "\\n") + "\"");
                tappable |= component is IPointerClickHandler || component is IPointerDownHandler;
            }
            if (tappable)
                Console.WriteLine("  button " + PathOf(t));
            foreach (Transform child in t)
                if (child.gameObject.activeSelf && child.GetComponent<BaseDialog>() == null && child.GetComponent<MidenoDialogControllerAbstract>() == null)
                    PrintContents(child);
        }

        static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
