// Small working replacement for the iTween tweening library, which no registry serves: MoveTo,
// ScaleTo, RotateTo, PunchScale and FadeTo over game time, every ease run as linear, with the
// "oncomplete" callback. A tween is a component on its object and ends with it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuint, easeOutQuint, easeOutExpo, easeInBack, easeOutBack, easeInElastic, easeOutElastic }

    public enum LoopType { none, loop }

    string kind;
    Hashtable args;
    Vector3 from;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>World position, on the axes given.</summary>
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    /// <summary>Swells the scale by the amounts given and brings it back within "time".</summary>
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

    /// <summary>The Renderer's material alpha.</summary>
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

    /// <summary>A tween of a kind the object already runs is dropped when its arguments are the same, else it replaces that one.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.enabled && running.kind == kind)
            {
                if (Same(running.args, args))
                {
                    return;
                }
                running.Stop();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = tween.Value();
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count)
        {
            return false;
        }
        foreach (DictionaryEntry entry in a)
        {
            if (!b.ContainsKey(entry.Key) || !Equals(entry.Value, b[entry.Key]))
            {
                return false;
            }
        }
        return true;
    }

    void Stop()
    {
        enabled = false;
        Destroy(this);
    }

    Vector3 Value()
    {
        switch (kind)
        {
            case "move": return transform.position;
            case "rotate": return transform.eulerAngles;
            case "fade": return new Vector3(GetComponent<Renderer>().material.color.a, 0, 0);
            default: return transform.localScale;
        }
    }

    void Apply(Vector3 value)
    {
        switch (kind)
        {
            case "move": transform.position = value; break;
            case "rotate": transform.eulerAngles = value; break;
            case "fade": GetComponent<Renderer>().material.color.a = value.x; break;
            default: transform.localScale = value; break;
        }
    }

    /// <summary>The basis with the axes given in the arguments put in.</summary>
    Vector3 Axes(Vector3 basis)
    {
        return new Vector3(Arg("x", basis.x), Arg("y", basis.y), Arg("z", basis.z));
    }

    float Arg(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float progress = Math.Min(1, elapsed / Arg("time", 1));
        if (kind == "punch")
        {
            Apply(progress < 1 ? from + Axes(Vector3.zero) * (float)Math.Sin(progress * Math.PI) : from);
        }
        else
        {
            Vector3 to = kind == "fade" ? new Vector3(Arg("alpha", 0), 0, 0) : Axes(from);
            Apply(progress < 1 ? Vector3.Lerp(from, to, progress) : to);
        }
        if (progress < 1)
        {
            return;
        }
        if (Equals(args["looptype"], LoopType.loop))
        {
            elapsed = 0;
            return;
        }
        Stop();
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        }
    }
}
