// Stand-in for the iTween tweening plug-in: a small working tween with the calls and keys the game's
// scripts use (MoveTo, MoveAdd, RotateAdd; x, y, z, position, time, delay, easetype linear/spring,
// looptype none/loop/pingPong, islocal, oncomplete, oncompletetarget; Hash). A tween is a component on
// the object it moves and runs on scaled time. The camera fades draw nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring }
    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    string kind;
    bool add, local, begun;
    float delay, time = 1, elapsed;
    Vector3 from, to;
    EaseType ease = EaseType.linear;
    LoopType loop = LoopType.none;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[((string)pairs[i]).ToLower()] = pairs[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "move", true); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotate", true); }

    public static void CameraFadeAdd() { }
    public static void CameraFadeFrom(float amount, float time) { }

    static void Launch(GameObject target, Hashtable args, string kind, bool add)
    {
        // A new tween of the same kind takes over the axes it moves from any older one.
        foreach (iTween old in target.GetComponentsInChildren<iTween>(true))
            if (old.gameObject == target && old.kind == kind && Overlaps(old.args, args)) Destroy(old);
        iTween t = target.AddComponent<iTween>();
        t.args = args; t.kind = kind; t.add = add;
        if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay")) t.delay = Convert.ToSingle(args["delay"]);
        if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
        if (args.ContainsKey("looptype")) t.loop = (LoopType)args["looptype"];
        t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    static bool Overlaps(Hashtable a, Hashtable b)
    {
        if (a.ContainsKey("position") || b.ContainsKey("position")) return true;
        foreach (string axis in new[] { "x", "y", "z" }) if (a.ContainsKey(axis) && b.ContainsKey(axis)) return true;
        return false;
    }

    Vector3 Current
    {
        get { return kind == "rotate" ? transform.localEulerAngles : local ? transform.localPosition : transform.position; }
        set
        {
            if (kind == "rotate") transform.localEulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Begin()
    {
        from = Current;
        Vector3 target = add ? Vector3.zero : from;
        if (args.ContainsKey("position")) target = (Vector3)args["position"];
        if (args.ContainsKey("x")) target.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) target.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) target.z = Convert.ToSingle(args["z"]);
        to = add ? from + target : target;
        begun = true;
    }

    void Update()
    {
        if (delay > 0) { delay -= Time.deltaTime; return; }
        if (!begun) Begin();
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        Current = from + (to - from) * Ease(t);
        if (t < 1) return;
        elapsed = 0;
        if (loop == LoopType.loop) Current = from;
        else if (loop == LoopType.pingPong) { Vector3 f = from; from = to; to = f; }
        else
        {
            Destroy(this);
            if (args.ContainsKey("oncomplete"))
            {
                GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
                target.SendMessage((string)args["oncomplete"]);
            }
        }
    }

    float Ease(float t)
    {
        if (ease == EaseType.linear) return t;
        // Spring: overshoots the end and settles on it.
        return (Mathf.Sin(t * (float)Math.PI * (0.2f + 2.5f * t * t * t)) * (float)Math.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
    }
}
