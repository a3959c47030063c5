// The start: stands in for the engine hosting the scene, reading taps and typing as commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Alritix.AOM;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command line is split into at most four words: an object name, then a method name with an
/// optional argument, or a child name, "=" and a value. The command runs, one frame follows, and
/// then the named object and every new root object are printed.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame. Every command is followed by one frame, and "wait" adds up
    /// frames of this length.
    /// </summary>
    const float Frame = 0.1f;

    public static void Main()
    {
        Scene.Build();
        // Build leaves most objects inactive, so this first frame is what starts the ones it
        // switched on. Print skips inactive objects, so only those show.
        MonoBehaviour.RunFrame(Frame);
        foreach (GameObject go in Scene.Objects.Values)
            Print(go);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // With a limit of four, the last word keeps the rest of the line. For example,
            // "NoticeManager page1 = hello there" sets page1 to "hello there".
            string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Taken before the command runs, so that any root object the command creates (such as
            // a menu copied from a prefab) shows up in the difference below.
            GameObject[] before = Roots();
            try
            {
                GameObject target = Run(words);
                // The frame lets objects created or switched on by the command run their start-up
                // code before their labels are printed.
                MonoBehaviour.RunFrame(Frame);
                if (target) Print(target);
                // The target is skipped here because it was printed just above.
                foreach (GameObject opened in Roots().Except(before))
                    if (opened != target) Print(opened);
            }
            catch (Exception e)
            {
                // Invoke wraps a method's own exception in an outer one, so the inner message is
                // the one that explains the failure.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>Runs one command; returns the object it named.</summary>
    static GameObject Run(string[] words)
    {
        if (words[0] == "wait")
        {
            // Frames keep running while their summed time stays below the given seconds. The time
            // is parsed with the invariant culture, so "1.5" always uses a dot.
            for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Frame)
                MonoBehaviour.RunFrame(Frame);
            return null;
        }
        GameObject go = Find(words[0]);
        if (!go) throw new Exception("no object " + words[0]);
        if (words.Length == 4 && words[2] == "=")
        {
            // The assignment form needs exactly four words with "=" second, and the child must
            // exist under the object.
            Transform child = go.transform.Find(words[1]) ?? throw new Exception("no child " + words[1]);
            InputField input = child.GetComponent<InputField>();
            // A text field takes the value as typed. Any other child is treated as a toggle, and
            // the value must then be "true" or "false".
            if (input) input.text = words[3];
            else child.GetComponent<Toggle>().isOn = bool.Parse(words[3]);
            return go;
        }
        // Every behaviour on the object is searched in turn. The first one whose type has a public
        // method of that name is the one called.
        foreach (Component c in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = c.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (m == null) continue;
            // Only the first parameter comes from the command's third word. Every other parameter
            // gets its declared default. For example, a third word "MF2" for a virtual-good
            // parameter resolves through Arg to the relic with that id.
            object[] args = m.GetParameters().Select((p, i) => i == 0 && words.Length > 2 ? Arg(words[2], p.ParameterType) : p.DefaultValue).ToArray();
            // Static methods are called with no instance.
            m.Invoke(m.IsStatic ? null : c, args);
            return go;
        }
        throw new Exception("no method " + words[1] + " on " + words[0]);
    }

    /// <summary>A number, true/false, an enum name, or the id of a virtual good of the assets.</summary>
    static object Arg(string word, Type type)
    {
        // Enum values are matched by their exact name.
        if (type.IsEnum) return Enum.Parse(type, word);
        // Any type other than a virtual good is converted with the invariant culture, so "0.5"
        // parses the same everywhere.
        if (!typeof(AOMCachedBalanceVG).IsAssignableFrom(type)) return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
        // The public fields of the three asset classes are searched in this order, and the first
        // good whose id matches wins. A list field contributes each good it holds; any other field
        // counts only if it is a single good.
        foreach (Type assets in new[] { typeof(AOMAssets), typeof(HeroAssets), typeof(AchievementAssets) })
            foreach (FieldInfo f in assets.GetFields())
            {
                object value = f.GetValue(null);
                var goods = value is IEnumerable list ? list.OfType<AOMCachedBalanceVG>() : new[] { value as AOMCachedBalanceVG };
                AOMCachedBalanceVG match = goods.FirstOrDefault(vg => vg?.ItemId == word);
                if (match != null) return match;
            }
        throw new Exception("no item " + word);
    }

    /// <summary>A scene object by name, or an open object; Name#2 is the second of that name.</summary>
    static GameObject Find(string name)
    {
        string[] parts = name.Split('#');
        // An exact registered name wins first, so "PrestigeMenu" or "GameManager" come straight
        // from the scene table.
        if (Scene.Objects.TryGetValue(name, out GameObject go)) return go;
        // Otherwise the search runs over objects reached through their behaviours, taking the n-th
        // object with the name before '#'. For example, "HeroCell#2" takes index 1, and too few
        // matches give null, which the caller reports as no object.
        return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Select(b => b.gameObject).Distinct()
            .Where(g => g.name == parts[0]).ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0);
    }

    /// <summary>
    /// Climbs from each behaviour's transform to the top parent, so every tree is counted once
    /// however many behaviours it holds.
    /// </summary>
    static GameObject[] Roots() => UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Select(b => b.transform)
        .Select(t => { while (t.parent != null) t = t.parent; return t.gameObject; }).Distinct().ToArray();

    /// <summary>Prints each active label under the object as "path: text".</summary>
    static void Print(GameObject go, string path = "")
    {
        // An inactive object hides its whole subtree, including any active children.
        if (!go.activeSelf) return;
        path += go.name;
        Text label = go.GetComponent<Text>();
        // Empty labels are left out. Paths join the names with '/', as in "NoticeManager/page2:
        // text".
        if (label && label.text.Length > 0) Console.WriteLine(path + ": " + label.text);
        foreach (Transform child in go.transform)
            Print(child.gameObject, path + "/");
    }
}
