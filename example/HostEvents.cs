/*
 * Turns one text line into a scene action or a readout. The line is split into tokens, the first
 * word picks the event, objects are looked up by name path, and clicks call component methods
 * through reflection. get and screen return text built from member values or from enabled Text and
 * Image components; the other events return an empty string. Argument, index, format and
 * invalid-operation exceptions come back as a one-line error message.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// Host events, one a line: what the player and the engine do. Returns what the event prints.
public static class HostEvents
{
    public static string Run(string line)
    {
        // Quoted runs become one token without their quotes; everything else splits on whitespace.
        // click "Game GUI" SetActive true gives click, Game GUI, SetActive and true. Blank lines
        // and lines starting with # print nothing.
        string[] a = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (a.Length == 0 || a[0].StartsWith("#")) return "";
        try
        {
            switch (a[0])
            {
                case "frames": Host.Frames(int.Parse(a[1])); return "";
                case "click": return Click(Find(a[1]), a[2], a.Length > 3 ? a[3] : null);
                case "enter": Host.TriggerEnter(Find(a[1]), Find(a[2])); return "";
                case "exit": Host.TriggerExit(Find(a[1]), Find(a[2])); return "";
                // move and turn read x, y and z from tokens 2 to 4; turn treats them as Euler
                // degrees.
                case "move": Find(a[1]).transform.position = Vector(a); return "";
                case "turn": Find(a[1]).transform.rotation = Quaternion.Euler(Vector(a)); return "";
                case "slide": Find(a[1]).GetComponent<Slider>().value = Number(a[2]); return "";
                case "axis": CrossPlatformInputManager.SetAxis(a[1], Number(a[2])); return "";
                case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); return "";
                case "get": return Get(Find(a[1]), a[2]);
                case "screen": return Screen();
                default: return "error: unknown event " + a[0] + "\n";
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException)
        {
            return "error: " + e.Message + "\n";
        }
    }

    /// <summary>
    /// Uses the invariant culture, so 0.5 parses the same on any locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static Vector3 Vector(string[] a) { return new Vector3(Number(a[2]), Number(a[3]), Number(a[4])); }

    // A name, or names joined by '/' down the hierarchy; active objects first.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // The path is matched against the end of each object's parent chain. Stats/HealthText
        // needs HealthText directly under Stats, with any ancestors above that. OrderBy is stable,
        // so active objects come first and, among equals, the earliest in SceneObjects wins.
        GameObject found = Host.SceneObjects.Where(go => Matches(go.transform, names)).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null) throw new ArgumentException("no object " + path);
        return found;
    }

    static bool Matches(Transform t, string[] names)
    {
        // Walks the names from last to first while climbing parents; running out of parents before
        // the names are used up fails the match.
        for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
        {
            if (t == null || t.name != names[i]) return false;
        }
        return true;
    }

    static string Click(GameObject go, string method, string arg)
    {
        int argCount = arg == null ? 0 : 1;
        if (method == "SetActive")
        {
            go.SetActive(bool.Parse(arg));
        }
        else
        {
            MethodInfo m = null;
            // m is assigned inside the predicate, so once FirstOrDefault stops it holds the
            // matching public method of the returned component. The first component with a method
            // of that name and argument count wins.
            Component target = Host.Components(go).FirstOrDefault(c => (m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == argCount)) != null);
            if (target == null) throw new ArgumentException("no method " + method + " on " + go.name);
            object[] args = arg == null ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
            // Exceptions thrown inside the called method are logged rather than returned, and
            // EndOfEvent still runs afterwards.
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
        Host.EndOfEvent();
        return "";
    }

    static object Convert(string arg, Type type)
    {
        // Enums parse by name, strings pass through unchanged, and other types convert with the
        // invariant culture.
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(string)) return arg;
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static string Get(GameObject go, string member)
    {
        foreach (Component c in Host.Components(go))
        {
            // On each component, a public field takes priority over a property of the same name.
            // If no component has the member, GameObject's own properties, such as activeSelf, are
            // tried.
            FieldInfo f = c.GetType().GetField(member);
            PropertyInfo p = f == null ? c.GetType().GetProperty(member) : null;
            if (f != null || p != null)
            {
                return go.name + "." + member + " = " + Show(f != null ? f.GetValue(c) : p.GetValue(c)) + "\n";
            }
        }
        PropertyInfo own = typeof(GameObject).GetProperty(member);
        if (own == null) throw new ArgumentException("no member " + member + " on " + go.name);
        return go.name + "." + member + " = " + Show(own.GetValue(go)) + "\n";
    }

    static string Show(object v)
    {
        // string is checked before IEnumerable so it prints whole rather than as a list of
        // characters. Dictionaries print as key: value pairs.
        if (v is string s) return s;
        if (v is IDictionary d) return "[" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Show(d[k]))) + "]";
        if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
        // A destroyed Unity object tests false, so it prints as null.
        if (v is UnityEngine.Object o) return o ? o.name : "null";
        if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
        return v == null ? "null" : v.ToString();
    }

    static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        // Only active objects with enabled Text and Image components are listed. Newlines in text
        // become " | ", and the fill amount is shown with two decimals.
        foreach (GameObject go in Host.SceneObjects.Where(go => go.activeInHierarchy))
        {
            foreach (Component c in Host.Components(go))
            {
                if (c is Text t && t.enabled)
                {
                    sb.Append(go.name).Append(": ").AppendLine(t.text.TrimEnd().Replace("\n", " | "));
                }
                else if (c is Image i && i.enabled)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0} (sprite {1}, fill {2:0.00})\n", go.name, i.sprite ? i.sprite.name : "none", i.fillAmount);
                }
            }
        }
        return sb.ToString();
    }
}
