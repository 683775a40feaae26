// Stand-in for the iTween plug-in: a tween puts its object at the end value at once and then sends
// "oncomplete"; ScaleFrom leaves the object at the scale it had.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Writes each tween's x, y and z keys over the current value and keeps any axis that is not given.
/// It then sends oncomplete to oncompletetarget, or to the tweened object if there is none.
/// </summary>
public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static Vector3 To(Vector3 from, Hashtable args)
    {
        float Axis(string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }
        return new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
    }

    static bool IsLocal(Hashtable args) { return args.ContainsKey("islocal") && (bool)args["islocal"]; }

    static void Complete(GameObject target, Hashtable args)
    {
        if (args["oncomplete"] is string message) ((args["oncompletetarget"] as GameObject) ?? target).SendMessage(message);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        if (IsLocal(args)) t.localPosition = To(t.localPosition, args);
        else t.position = To(t.position, args);
        Complete(target, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = To(target.transform.localScale, args);
        Complete(target, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        if (IsLocal(args)) t.localEulerAngles = To(t.localEulerAngles, args);
        else t.eulerAngles = To(t.eulerAngles, args);
        Complete(target, args);
    }

    public static void ScaleFrom(GameObject target, Hashtable args) { Complete(target, args); }
}
