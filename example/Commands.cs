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
        public const string Help =
            "click <Type>.<Method> [args]   call that public method on the active instance\n" +
            "tap [<object path>]            touch that object (its OnClick), or the screen\n" +
            "type <Type>.<field> <text>     type text into that input field\n" +
            "key <KeyCode>                  press a key for one frame\n" +
            "wait <seconds>                 let that much game time pass\n" +
            "screen                         show what the player sees\n" +
            "quit                           leave";

        // runs one typed line; what it answers
        public static string Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "";
            string rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "click":
                        return Click(rest);
                    case "tap":
                        return Tap(rest);
                    case "type":
                        return Type(rest);
                    case "key":
                        PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        PlayerLoop.Frame();
                        return "";
                    case "wait":
                        PlayerLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                        return "";
                    case "screen":
                        return Screen();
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
            foreach (Assembly a in new[] { typeof(LogProtocol).Assembly, typeof(GameObject).Assembly })
            {
                System.Type t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null)
                    return t;
            }
            throw new ArgumentException("no component type " + name);
        }

        static Component Active(System.Type type)
        {
            Component c = Scene.LiveComponentsOf(type).FirstOrDefault();
            if (c == null)
                throw new InvalidOperationException("no active " + type.Name);
            return c;
        }

        static (Component, string) Member(string spec)
        {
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
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length);
            if (m == null)
                throw new ArgumentException("no public method " + target.GetType().Name + "." + name + " taking " + args.Length + " argument(s)");
            ParameterInfo[] ps = m.GetParameters();
            object[] values = ps.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            try
            {
                m.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                PlayerLoop.errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
            PlayerLoop.Frame();
            return "";
        }

        static object Parse(string text, System.Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(string))
                return text;
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static string Tap(string path)
        {
            if (path.Length > 0)
            {
                GameObject go = Scene.FindActive(path);
                if (go == null)
                    throw new ArgumentException("no active object " + path);
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            PlayerLoop.Touch();
            PlayerLoop.Frame();
            return "";
        }

        static string Type(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 2);
            (Component target, string name) = Member(parts[0]);
            FieldInfo f = target.GetType().GetField(name);
            object input = f?.GetValue(target);
            PropertyInfo value = input?.GetType().GetProperty("value");
            if (value == null)
                throw new ArgumentException(target.GetType().Name + "." + name + " is no input field");
            value.SetValue(input, parts.Length > 1 ? parts[1] : "");
            PlayerLoop.Frame();
            return "";
        }

        static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in Scene.ActiveObjects())
                sb.AppendLine(Scene.PathOf(go));
            return sb.ToString().TrimEnd();
        }
    }
}
