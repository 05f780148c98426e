// Stand-in for the iTween animation asset: a component that moves, rotates or scales its object
// over time (linear motion; ease types are accepted and not shaped), with delay and loop types.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Vector3[] points;
    Vector3 reached;
    float length, duration, delay, elapsed;
    LoopType loopType;
    bool backward;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    /// <summary>Along "path" (world points) from where the object stands.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var points = new List<Vector3> { target.transform.position };
        points.AddRange(args["path"] as Vector3[] ?? new Vector3[0]);
        Launch(target, Kind.Move, points.ToArray(), args);
    }

    public static void MoveBy(GameObject target, Hashtable args) { MoveAdd(target, args); }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.position;
        Launch(target, Kind.Move, new[] { from, from + Amount(args) }, args);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localRotation.eulerAngles;
        Launch(target, Kind.Rotate, new[] { from, from + Amount(args) }, args);
    }

    public static void ScaleAdd(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        Launch(target, Kind.Scale, new[] { from, from + Amount(args) }, args);
    }

    static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

    static Vector3 Amount(Hashtable args) { return new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z")); }

    static void Launch(GameObject target, Kind kind, Vector3[] points, Hashtable args)
    {
        float length = 0;
        for (int i = 1; i < points.Length; i++) length += (points[i] - points[i - 1]).magnitude;
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.points = points;
        tween.reached = points[0];
        tween.length = length;
        tween.duration = Number(args, "speed") > 0 ? length / Number(args, "speed") : args.ContainsKey("time") ? Number(args, "time") : 1;
        tween.delay = Number(args, "delay");
        object loop = args["looptype"];
        tween.loopType = loop is LoopType l ? l : Enum.TryParse(Convert.ToString(loop), true, out l) ? l : LoopType.none;
    }

    void Update()
    {
        if (delay > 0) { delay -= Time.deltaTime; return; }
        elapsed += Time.deltaTime;
        float done = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
        Vector3 next = PointAt(backward ? 1 - done : done);
        Apply(next - reached);
        reached = next;
        if (done < 1) return;
        elapsed = 0;
        if (loopType == LoopType.none) Destroy(this);
        else if (loopType == LoopType.pingPong) backward = !backward;
    }

    /// <summary>
    /// Moves along straight segments between the points, so a "path" is followed corner to corner;
    /// real iTween's MoveTo instead runs a path along a curved spline through its points.
    /// </summary>
    Vector3 PointAt(float fraction)
    {
        float left = length * fraction;
        for (int i = 1; i < points.Length; i++)
        {
            Vector3 step = points[i] - points[i - 1];
            float len = step.magnitude;
            if (left <= len && len > 0) return points[i - 1] + step * (left / len);
            left -= len;
        }
        return points[points.Length - 1];
    }

    /// <summary>Adds this frame's change to the object's current value, so other changes made meanwhile stay.</summary>
    void Apply(Vector3 change)
    {
        if (kind == Kind.Move) transform.position = transform.position + change;
        else if (kind == Kind.Rotate)
        {
            Vector3 angles = transform.localRotation.eulerAngles + change;
            transform.localRotation = Quaternion.Euler(angles.x, angles.y, angles.z);
        }
        else transform.localScale = transform.localScale + change;
    }
}
