// The host's input and display in place of the screen and touch (part of the Unity stand-in): typed commands are the
// player's touches and `show` prints what the screen would show.
// Commands: wait SECONDS, tap PATH, drag FROM TO, send PATH METHOD [ARG], type PATH TEXT, show [PATH], pause [SECONDS], resume, back, quit. `send PATH SetActive 1|0`
// is GameObject.SetActive (an inspector-wired open/close of a scene object, which may be inactive).
// PATH is "Root/Child/..." from a root (or from the first active object of that first name), or one name searched
// breadth-first over the active objects; below the first name, "Name#2" is the second child of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class HostConsole
    {
        // Reads commands until the input ends, `quit`, or the game quits.
        public static void RunLoop(TextReader input)
        {
            string line;
            while (!Host.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (!Execute(line))
                    break;
            }
        }

        // Runs one command; false once the loop should stop.
        public static bool Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
                return !Host.QuitRequested;
            string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "wait":
                        float seconds;
                        if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                            Host.Run(seconds);
                        else
                            Error("wait needs seconds");
                        break;
                    case "tap":
                        Tap(rest);
                        break;
                    case "drag":
                        Drag(rest);
                        break;
                    case "send":
                        Send(rest);
                        break;
                    case "type":
                        Type(rest);
                        break;
                    case "show":
                        Show(rest);
                        break;
                    case "pause":
                    case "resume":
                        // The app sent to the background and back, as the OS does; `pause SECONDS` also lets the device's
                        // clock run on that long while no frame runs (the app is away).
                        Host.Pause(words[0] == "pause");
                        float away;
                        if (words[0] == "pause" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out away))
                        {
                            Time.s_unscaledTime += away;
                        }
                        break;
                    case "back":
                        // The phone's Back key: Escape is down for one frame.
                        Input._keysDown.Add(KeyCode.Escape);
                        Host.Step();
                        break;
                    case "quit":
                        Application.Quit();
                        return false;
                    default:
                        Error("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return !Host.QuitRequested;
        }

        static void Error(string text)
        {
            Host.Output.WriteLine("error: " + text);
        }

        static GameObject Active(string path)
        {
            GameObject go = path.Length > 0 ? Find(path) : null;
            if (go == null || !go.activeInHierarchy)
            {
                Error((go == null ? "no object " : "not active: ") + path);
                return null;
            }
            return go;
        }

        // "A/B/C" starts at a root named A, or else at the first active object named A; a plain name is the first active object
        // of that name, breadth-first.
        static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            List<Transform> level = new List<Transform>();
            foreach (GameObject root in Host.Roots)
                if (root.name == names[0] && names.Length > 1)
                    level.Add(root.transform);
            GameObject go = Below(level, names);
            if (go != null)
                return go;
            Queue<Transform> queue = new Queue<Transform>();
            foreach (GameObject root in Host.Roots)
                if (root.activeSelf)
                    queue.Enqueue(root.transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (t.name == names[0])
                    return Below(new List<Transform> { t }, names);
                for (int i = 0; i < t.childCount; i++)
                    if (t.GetChild(i).gameObject.activeSelf)
                        queue.Enqueue(t.GetChild(i));
            }
            return null;
        }

        // The rest of the path below the candidates for its first name; an active match first.
        static GameObject Below(List<Transform> level, string[] names)
        {
            for (int n = 1; n < names.Length; n++)
            {
                // "Name#2": the second child of that name (clones of one template share a name)
                string[] nth = names[n].Split('#');
                int want = nth.Length == 2 ? int.Parse(nth[1], CultureInfo.InvariantCulture) : 0;
                List<Transform> next = new List<Transform>();
                foreach (Transform t in level)
                    for (int i = 0, k = 0; i < t.childCount; i++)
                        if (t.GetChild(i).name == nth[0] && (want == 0 || ++k == want))
                            next.Add(t.GetChild(i));
                level = next;
            }
            Transform found = level.Find(t => t.gameObject.activeInHierarchy);
            if (found == null && level.Count > 0)
                found = level[0];
            return found == null ? null : found.gameObject;
        }

        // A press and release on the object, delivered as Unity's EventSystem does: the selection moves to the pressed control,
        // down bubbles up to the nearest handler, which then gets up, and the click if it is also the nearest click handler
        // (Button.onClick, Toggle.isOn); then one frame.
        static void Tap(string path)
        {
            GameObject go = Active(path);
            if (go != null)
                Press(go, go);
        }

        // A press on FROM moved onto TO and released there: down on FROM, up at TO's point with TO under the pointer, and
        // the click as Unity gives it without drag handlers (when the pressed handler is also TO's nearest click handler).
        static void Drag(string rest)
        {
            string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != 2)
            {
                Error("drag needs FROM TO");
                return;
            }
            GameObject from = Active(words[0]);
            GameObject to = from == null ? null : Active(words[1]);
            if (to != null)
                Press(from, to);
        }

        /// <summary>
        /// No raycast is made: the named object gets the press even where Unity would send it to
        /// something drawn on top, or to nothing (a raycast target turned off, a CanvasGroup that
        /// blocks no raycasts). Unlike Unity's input module, this never sets pointerPress,
        /// rawPointerPress, pressPosition or clickCount on the event data, and it sends no enter,
        /// exit or drag events.
        /// </summary>
        static void Press(GameObject go, GameObject to)
        {
            EventSystem system = EventSystem.current;
            PointerEventData data = new PointerEventData(system);
            data.position = ScreenPoint(go);
            data.pointerEnter = go;
            // The touch is also the mouse: its position, and button 0 down in the frame that follows.
            Input._mousePosition = new Vector3(data.position.x, data.position.y, 0f);
            Input._mouseDown.Add(0);

            if (Handler<Selectable>(go) != system.currentSelectedGameObject)
                system.SetSelectedGameObject(null, data);
            GameObject pressed = null;
            for (Transform t = go.transform; t != null && pressed == null; t = t.parent)
                if (Deliver<IPointerDownHandler>(t.gameObject, h => h.OnPointerDown(data)))
                    pressed = t.gameObject;
            if (pressed == null)
                pressed = Handler<IPointerClickHandler>(go);

            data.position = ScreenPoint(to);
            data.pointerEnter = to;
            Input._mousePosition = new Vector3(data.position.x, data.position.y, 0f);
            Deliver<IPointerUpHandler>(pressed, h => h.OnPointerUp(data));
            if (pressed != null && pressed == Handler<IPointerClickHandler>(to))
                Deliver<IPointerClickHandler>(pressed, h => h.OnPointerClick(data));
            Host.Step();
        }

        // UI world units are screen pixels; anything else is seen through the main camera.
        static Vector2 ScreenPoint(GameObject go)
        {
            Vector3 p = go.transform.position;
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.GetComponents<Component>())
                    if (c is Canvas || c is UIBehaviour)
                        return new Vector2(p.x, p.y);
            p = Camera.main.WorldToScreenPoint(p);
            return new Vector2(p.x, p.y);
        }

        static bool Receives<T>(Component c) where T : class
        {
            Behaviour b = c as Behaviour;
            return c is T && (b == null || b.isActiveAndEnabled);
        }

        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.GetComponents<Component>())
                    if (Receives<T>(c))
                        return t.gameObject;
            return null;
        }

        // Calls every receiving component of the object; a handler's exception is logged and the others still run, as in Unity.
        static bool Deliver<T>(GameObject go, Action<T> call) where T : class
        {
            bool any = false;
            if (go == null)
                return false;
            foreach (Component c in go.GetComponents<Component>())
            {
                if (!Receives<T>(c))
                    continue;
                any = true;
                try
                {
                    call(c as T);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return any;
        }

        static void Send(string rest)
        {
            string[] words = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
            {
                Error("send needs PATH METHOD [ARG]");
                return;
            }
            if (words[1] == "SetActive" && words.Length == 3)
            {
                // GameObject.SetActive, as a button wired in the inspector opens or closes a scene object (it may be inactive).
                GameObject target = Find(words[0]);
                if (target == null)
                    Error("no object " + words[0]);
                else
                    target.SetActive(words[2] != "0");
                Host.Step();
                return;
            }
            GameObject go = Active(words[0]);
            if (go == null)
                return;
            if (words.Length == 2)
            {
                go.SendMessage(words[1]);
            }
            else
            {
                int i;
                float f;
                if (int.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    go.SendMessage(words[1], i);
                else if (float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    go.SendMessage(words[1], f);
                else
                    go.SendMessage(words[1], words[2]);
            }
            Host.Step();
        }

        static void Type(string rest)
        {
            string[] words = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            GameObject go = words.Length > 0 ? Active(words[0]) : null;
            if (go == null)
            {
                if (words.Length == 0)
                    Error("type needs PATH TEXT");
                return;
            }
            InputField[] fields = go.GetComponents<InputField>();
            if (fields.Length == 0)
            {
                Error("no InputField on " + words[0]);
                return;
            }
            InputField field = fields[0];
            field.text = words.Length > 1 ? words[1] : "";
            // Unity fires onEndEdit only when editing ends, on deselect or submit. Here it fires
            // as soon as the whole text is set.
            field.onEndEdit.Invoke(field.text);
            Host.Step();
        }

        static void Show(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (path.Length == 0)
            {
                foreach (GameObject root in Host.Roots)
                    Show(root.transform, 0, sb);
            }
            else
            {
                GameObject go = Active(path);
                if (go == null)
                    return;
                Show(go.transform, 0, sb);
            }
            Host.Output.Write(sb.ToString());
        }

        // One line per active object: name, then a Text's text, a Toggle's [on]/[off], a Slider's value, an InputField's text,
        // and (disabled) for a control that can't be used.
        static void Show(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf)
                return;
            sb.Append(' ', depth * 2).Append(t.name);
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Text && ((Text)c).enabled)
                    sb.Append(' ').Append(Quote(((Text)c).text));
                else if (c is Toggle)
                    sb.Append(((Toggle)c).isOn ? " [on]" : " [off]");
                else if (c is Slider)
                    sb.Append(" =").Append(((Slider)c).value.ToString("0.###", CultureInfo.InvariantCulture));
                else if (c is InputField)
                    sb.Append(" input ").Append(Quote(((InputField)c).text));
                if (c is Selectable && !((Selectable)c).interactable)
                    sb.Append(" (disabled)");
            }
            sb.Append('\n');
            for (int i = 0; i < t.childCount; i++)
                Show(t.GetChild(i), depth + 1, sb);
        }

        static string Quote(string text)
        {
            return "\"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"";
        }
    }
}
