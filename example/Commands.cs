// The player's commands, one a line (see README): each is followed by one frame of 0.05 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        GameObject target = words.Length > 1 && words[0] != "wait" && words[0] != "key" ? Find(words[1], words[0] == "call") : null;
        switch (words[0])
        {
            case "wait":
                for (float left = Number(words[1]); left > 0.025f; left -= 0.05f)
                    Host.Frame();
                return;
            case "key":
                Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "click":
                if (target == null)
                    break;
                target.SendMessage("OnMouseDown");
                target.SendMessage("OnPress", true);
                target.SendMessage("OnPress", false);
                target.SendMessage("OnClick");
                break;
            case "swipe":
                if (target == null)
                    break;
                Host.mouseX = 0;
                target.SendMessage("OnPress", true);
                Host.mouseX = Number(words[2]);
                target.SendMessage("OnPress", false);
                break;
            case "call":
                if (target != null)
                    Call(target, words[2], words.Length > 3 ? words[3] : null);
                break;
            case "show":
                Console.WriteLine("Scene " + Host.scene);
                foreach (GameObject root in Host.Roots)
                    Show(root, "  ");
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                return;
        }
        Host.Frame();
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>NAME#N is the N-th object of that name in hierarchy order, counting from 0.</summary>
    private static GameObject Find(string spec, bool inactive)
    {
        string[] parts = spec.Split('#');
        GameObject found = Host.Objects(inactive).Where(g => g.name == parts[0])
            .ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) : 0);
        if (found == null)
            Console.WriteLine("No object " + spec);
        return found;
    }

    /// <summary>A public method of the object or of one of its components, with an optional bool,
    /// int or text argument.</summary>
    private static void Call(GameObject target, string name, string argument)
    {
        int count = argument == null ? 0 : 1;
        foreach (object owner in new object[] { target }.Concat(Host.Components(target)))
        {
            MethodInfo method = owner.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            if (method == null)
                continue;
            object[] arguments = count == 0 ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                method.Invoke(owner, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return;
        }
        Console.WriteLine("No method " + name + " on " + target.name);
    }

    private static void Show(GameObject gameObject, string indent)
    {
        if (!gameObject.activeSelf)
            return;
        Vector3 p = gameObject.transform.localPosition;
        UILabel label = gameObject.GetComponent<UILabel>();
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} ({2:0.##}, {3:0.##}, {4:0.##}){5}",
            indent, gameObject.name, p.x, p.y, p.z, label != null ? " \"" + label.text + "\"" : ""));
        for (int i = 0; i < gameObject.transform.childCount; i++)
            Show(gameObject.transform.GetChild(i).gameObject, indent + "  ");
    }
}
