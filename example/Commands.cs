// The touch screen's stand-in: typed lines that press buttons, type text, press keys, let game
// time pass and show what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Standin;
using Object = UnityEngine.Object;

namespace Start
{
    public static class Commands
    {
        /// <summary>
        /// The text the help command answers, also appended to the answer for an unknown command;
        /// each line pairs a command's form with what it does.
        /// </summary>
        public const string Help =
            "click <Type>.<Method> [args]   call that public method on the active instance\n" +
            "tap [<object path>]            touch that object (its OnClick), or the screen\n" +
            "hold <object path> <seconds>   press that object, hold it that long, release it\n" +
            "swipe left|right               swipe across the screen\n" +
            "type <Type>.<field> <text>     type text into that input field\n" +
            "key <KeyCode>                  press a key for one frame\n" +
            "wait <seconds>                 let that much game time pass\n" +
            "screen                         show what the player sees\n" +
            "quit                           leave";

        // runs one typed line; what it answers
        public static string Execute(string line)
        {
            // Splits off at most the first word as the command; the rest stays whole, so paths and
            // typed text keep their inner spaces.
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "";
            // The remainder can start with a separator that the split left in place, so it is
            // trimmed before use.
            string rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "click":
                        return Click(rest);
                    case "tap":
                        return Tap(rest);
                    case "hold":
                        // The seconds come after the last space, so the path before them may
                        // itself hold spaces: "hold Root/btn ok 1.5" holds "Root/btn ok" for 1.5
                        // seconds.
                        int space = rest.LastIndexOf(' ');
                        if (space <= 0)
                            throw new FormatException("expected hold <object path> <seconds>");
                        return Tap(rest.Substring(0, space), float.Parse(rest.Substring(space + 1), CultureInfo.InvariantCulture));
                    case "swipe":
                        return Swipe(rest);
                    case "type":
                        return Type(rest);
                    case "key":
                        // The key name is matched without regard to case, so "space" and "Space"
                        // are the same key; an unknown name raises an ArgumentException, which
                        // becomes the answer.
                        PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        PlayerLoop.Frame();
                        return "";
                    case "wait":
                        PlayerLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                        return "";
                    case "screen":
                        return Screen();
                    case "quit":
                        PlayerLoop.Quit();
                        return "";
                    case "help":
                        return Help;
                    default:
                        return "unknown command: " + words[0] + "\n" + Help;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidOperationException)
            {
                return e.Message;
            }
        }

        static System.Type FindType(string name)
        {
            // Searches the game's assembly before the engine's, so a component name found in both
            // resolves to the game's type.
            foreach (Assembly a in new[] { typeof(LogProtocol).Assembly, typeof(GameObject).Assembly })
            {
                // Matches the short type name only, and only types that derive from Component, so
                // Active can look them up among live components.
                System.Type t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null)
                    return t;
            }
            throw new ArgumentException("no component type " + name);
        }

        static Component Active(System.Type type)
        {
            // With several live components of the type, the first one the scene lists is used.
            Component c = Scene.LiveComponentsOf(type).FirstOrDefault();
            if (c == null)
                throw new InvalidOperationException("no active " + type.Name);
            return c;
        }

        static (Component, string) Member(string spec)
        {
            // Splits at the first dot: "A.B.C" names type A and member "B.C"; a missing or leading
            // dot is rejected.
            int dot = spec.IndexOf('.');
            if (dot <= 0)
                throw new FormatException("expected <Type>.<member>");
            return (Active(FindType(spec.Substring(0, dot))), spec.Substring(dot + 1));
        }

        static string Click(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            (Component target, string name) = Member(parts[0]);
            string[] args = parts.Skip(1).ToArray();
            // Takes the first public instance method of that name that the argument count fits.
            // Two arguments fit Foo(int a, int b, int c = 0): two required, three in all.
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length);
            if (m == null)
                throw new ArgumentException("no public method " + target.GetType().Name + "." + name + " taking " + args.Length + " argument(s)");
            ParameterInfo[] ps = m.GetParameters();
            // Given arguments are converted to their parameter's type; any parameter left over
            // takes its default, so Foo("7") on Foo(int a, int b = 2) calls Foo(7, 2).
            object[] values = ps.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            try
            {
                m.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                // A failure inside the called method is recorded and logged as the engine would
                // log it, and the frame still runs, so the command answers nothing rather than
                // stopping the loop.
                PlayerLoop.errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
            PlayerLoop.Frame();
            return "";
        }

        static object Parse(string text, System.Type type)
        {
            // Enum values are parsed without regard to case.
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(string))
                return text;
            // an object is named by its path, as shown on the screen
            if (type == typeof(GameObject))
                return Scene.ActiveObjects().FirstOrDefault(o => PathOf(o) == text) ?? throw new ArgumentException("no active object " + text);
            // Other types go through Convert with the invariant culture, so "1.5" always reads as
            // one and a half.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        // an object's path; among children of one name, each after the first is told apart by
        // its number: "itemPrefab(Clone)", "itemPrefab(Clone)#2", ...
        static string PathOf(GameObject go)
        {
            Transform t = go.transform, parent = t.parent;
            string name = go.name;
            if (parent != null)
            {
                // Counts siblings of the same name up to and including this one. Among children A,
                // B, A, the third is the second A and becomes "A#2"; the first stays "A".
                int same = 0;
                for (int i = 0; i < parent.childCount; i++)
                {
                    Transform sibling = parent.GetChild(i);
                    if (sibling.name == name)
                        same++;
                    if (sibling == t)
                        break;
                }
                if (same > 1)
                    name += "#" + same;
            }
            // Prefixes the parent's path recursively; a root object gets no number, so roots
            // sharing a name share a path and lookups find the first.
            return parent == null ? name : PathOf(parent.gameObject) + "/" + name;
        }

        // a touch; held, the finger stays down that much game time before it lifts
        static string Tap(string path, float held = 0f)
        {
            // An empty path touches only the screen: no object gets press or click messages.
            if (path.Length > 0)
            {
                GameObject go = Scene.ActiveObjects().FirstOrDefault(o => PathOf(o) == path);
                if (go == null)
                    throw new ArgumentException("no active object " + path);
                UIButton button = go.GetComponent<UIButton>();
                // A disabled button is reported and nothing is touched, no frame runs.
                if (button != null && !button.isEnabled)
                    return path + " is disabled";
                // a touch: pressed, held, released, clicked
                go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                // The finger stays down through that much game time, so anything watching a held
                // press sees it before the release.
                if (held > 0f)
                    PlayerLoop.Run(held);
                go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            // Every tap ends with a screen touch and one frame, whether or not an object was
            // named.
            PlayerLoop.Touch();
            PlayerLoop.Frame();
            return "";
        }

        // a fast swipe to the left (its angle 180 degrees) or to the right (0), as the gesture
        // plugin reports it
        static string Swipe(string direction)
        {
            if (direction != "left" && direction != "right")
                throw new FormatException("expected swipe left or swipe right");
            try
            {
                // A swipe is reported directly as its end, with angle and speed only.
                IT_Gesture.SwipeEnd(new SwipeInfo { angle = direction == "left" ? 180f : 0f, speed = 2000f });
            }
            catch (Exception e)
            {
                // Failures in swipe handlers are recorded and logged like failures in a clicked
                // method, and the frame still runs.
                PlayerLoop.errors.Add(e);
                Debug.LogException(e);
            }
            PlayerLoop.Frame();
            return "";
        }

        static string Type(string rest)
        {
            // Splits only once, so the typed text keeps its spaces; with no text the field is
            // cleared.
            string[] parts = rest.Split(new[] { ' ' }, 2);
            (Component target, string name) = Member(parts[0]);
            // Reads a public field of the active component; a missing field or one that holds no
            // UIInput is rejected.
            UIInput input = target.GetType().GetField(name)?.GetValue(target) as UIInput;
            if (input == null)
                throw new ArgumentException(target.GetType().Name + "." + name + " is no input field");
            input.value = parts.Length > 1 ? parts[1] : "";
            PlayerLoop.Frame();
            return "";
        }

        // the labels and sprites a player sees, and what can be touched: active, not faded out by
        // their own alpha or a panel's above them, not in a closed popup, and not in the game's
        // tabs while the login screen covers them
        static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            // Without a GameProc the login screen counts as not shown.
            GameProc game = Object.FindObjectOfType<GameProc>();
            foreach (GameObject go in Scene.ActiveObjects())
            {
                // An object is left out when any ancestor hides it or the alphas above it multiply
                // to zero.
                if (Hidden(go.transform, game != null && !game.isReady) || RectAlpha(go.transform) <= 0f)
                    continue;
                UIWidget w = go.GetComponent<UIWidget>();
                // An object yields at most one picture line: a label with text before a sprite
                // with a name before a texture.
                if (w != null && w.enabled && w.alpha > 0f)
                {
                    if (w is UILabel label && label.text.Length > 0)
                        sb.AppendLine(PathOf(go) + ": \"" + label.text.Replace("\n", "\\n") + "\"");
                    else if (w is UISprite sprite && sprite.spriteName.Length > 0)
                        sb.AppendLine(PathOf(go) + " [" + sprite.spriteName + "]");
                    else if (w is UITexture image && image.mainTexture != null)
                        sb.AppendLine(PathOf(go) + " <image " + image.mainTexture.width + "x" + image.mainTexture.height + ">");
                }
                // what can be touched or typed into
                UIToggle toggle = go.GetComponent<UIToggle>();
                UIInput input = go.GetComponent<UIInput>();
                UIButton button = go.GetComponent<UIButton>();
                // A second line may follow for what is interactive: a toggle first, then an input,
                // then an enabled button only when it has click handlers.
                if (toggle != null)
                    sb.AppendLine(PathOf(go) + " <toggle " + (toggle.value ? "on" : "off") + ">");
                else if (input != null)
                    sb.AppendLine(PathOf(go) + " <input \"" + input.value + "\">");
                else if (button != null && button.isEnabled && button.onClick.Count > 0)
                    sb.AppendLine(PathOf(go) + " <button>");
            }
            List<string> popups = new List<string>();
            // Popups are listed in the order PopUpPanel numbers them.
            for (int i = 0; i < PopUpPanel.GetPopupCount(); i++)
                popups.Add(PopUpPanel.GetPopUpPanel(i).GetType().Name);
            if (popups.Count > 0)
                sb.AppendLine("open popups (top first): " + string.Join(", ", popups));
            // Drops the last line break so the answer ends with its last entry.
            return sb.ToString().TrimEnd();
        }

        // in a closed popup, folded away (scaled to nothing), or behind the login screen: while it
        // shows, only it, the server picker and open popups are seen
        static bool Hidden(Transform t, bool loginShown)
        {
            bool onLogin = false;
            for (; t != null; t = t.parent)
            {
                // A zero scale on either axis anywhere up the chain hides everything below it.
                if (t.localScale.x == 0f || t.localScale.y == 0f)
                    return true;
                PopUpPanel popup = t.GetComponent<PopUpPanel>();
                // A closed popup returns before the login check, so only open popups can count as
                // part of the login screen.
                if (popup != null && !popup.isOpen)
                    return true;
                // Set when the object or any ancestor is an open popup, the account screen or the
                // server picker.
                onLogin |= popup != null || t.GetComponent<AccountManager>() != null || t.GetComponent<Popup_ServerSelect>() != null;
            }
            return loginShown && !onLogin;
        }

        // the panels' and widgets' above it (and its own), as a widget's alpha carries down to
        // what is below it; a disabled panel draws nothing
        static float RectAlpha(Transform t)
        {
            // Alphas multiply down the chain: a widget at 0.5 under a panel at 0.8 gives 0.4.
            float alpha = 1f;
            for (; t != null; t = t.parent)
            {
                UIPanel panel = t.GetComponent<UIPanel>();
                UIWidget widget = t.GetComponent<UIWidget>();
                if (panel != null)
                    alpha *= panel.enabled ? panel.alpha : 0f;
                if (widget != null)
                    alpha *= widget.alpha;
            }
            return alpha;
        }
    }
}
