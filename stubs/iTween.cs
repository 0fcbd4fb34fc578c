// Replacement for the iTween tween library: Hash builds the table of name/value pairs, ScaleTo and
// MoveTo apply their end values at once (times, delays and eases are not animated here).
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInOutSine, easeInOutElastic, easeOutElastic, easeInExpo }

    /// <summary>Names are matched without case: the scripts write both "x" and "X".</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = Axes(target.transform.localScale, args);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 end = args.ContainsKey("position") ? (Vector3)args["position"]
            : Axes(local ? target.transform.localPosition : target.transform.position, args);
        if (local) target.transform.localPosition = end;
        else target.transform.position = end;
    }

    static Vector3 Axes(Vector3 v, Hashtable args)
    {
        return new Vector3(Axis(args, "x", v.x), Axis(args, "y", v.y), Axis(args, "z", v.z));
    }

    static float Axis(Hashtable args, string name, float current)
    {
        return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : current;
    }
}
