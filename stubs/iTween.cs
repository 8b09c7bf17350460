// Stand-in for the iTween plug-in: ValueTo, MoveTo, ScaleTo and ShakePosition as the game calls
// them. Each runs as a component on its target for args "time" seconds (1 when not given), with a
// linear curve for every EaseType, and sends its messages through GameObject.SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBounce }

    enum Kind { Value, Move, Scale, Shake }

    Kind kind;
    Hashtable args;
    float duration, elapsed;
    Vector3 start, end;

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.duration = tween.Arg("time", 1f);
        tween.start = kind == Kind.Scale ? target.transform.localScale : target.transform.localPosition;
        tween.end = new Vector3(tween.Arg("x", tween.start.x), tween.Arg("y", tween.start.y), tween.Arg("z", tween.start.z));
    }

    float Arg(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

    float Shift(string axis) { return UnityEngine.Random.Range(-Arg(axis, 0f), Arg(axis, 0f)); }

    GameObject Receiver(string key) { return args[key] as GameObject ?? gameObject; }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / duration, 1f);
        switch (kind)
        {
            case Kind.Value:
                float from = Arg("from", 0f), to = Arg("to", 0f);
                if (args.Contains("onupdate")) Receiver("onupdatetarget").SendMessage((string)args["onupdate"], t < 1 ? from + (to - from) * t : to);
                break;
            case Kind.Move:
                transform.localPosition = Lerp(start, end, t);
                break;
            case Kind.Scale:
                transform.localScale = Lerp(start, end, t);
                break;
            case Kind.Shake:
                // Off the start by up to x / y, shrinking to nothing, and back at the end.
                transform.localPosition = t < 1
                    ? new Vector3(start.x + Shift("x") * (1 - t), start.y + Shift("y") * (1 - t), start.z)
                    : start;
                break;
        }
        if (t < 1) return;
        Destroy(this);
        if (args.Contains("oncomplete")) Receiver("oncompletetarget").SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return t < 1 ? new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t) : b;
    }
}
