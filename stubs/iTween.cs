// Stand-in for the iTween animation library (outside code that no registry serves). Each tween is
// a component on its target: after "delay" it runs from the current value to the target over
// "time", ends exactly on the target, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBack
    }

    private Hashtable args;
    private Func<Vector3> read;
    private Action<Vector3> write;
    private Func<Vector3, Vector3> goal;
    private float begin;
    private bool running;
    private Vector3 from, to;

    /// <summary>Keys are kept in lower case, so "easeType" and "easetype" are one key.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[((string)args[i]).ToLower()] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        bool local = args["islocal"] is true;
        Launch(target, args, () => local ? t.localPosition : t.position,
            v => { if (local) t.localPosition = v; else t.position = v; },
            c => args["position"] is Vector3 p ? p : new Vector3(Number(args, "x", c.x), Number(args, "y", c.y), c.z));
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        var texture = target.GetComponent<GUITexture>();
        Launch(target, args, () => new Vector3(texture.color.a, 0, 0), v => texture.color.a = v.x,
            c => new Vector3(Number(args, "a", c.x), 0, 0));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        Launch(target, args, () => t.localScale, v => t.localScale = v, c => (Vector3)args["scale"]);
    }

    private static void Launch(GameObject target, Hashtable args, Func<Vector3> read, Action<Vector3> write,
        Func<Vector3, Vector3> goal)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.read = read;
        tween.write = write;
        tween.goal = goal;
        tween.begin = Time.time + Number(args, "delay", 0);
    }

    private static float Number(Hashtable args, string key, float fallback) =>
        args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    private void Update()
    {
        if (Time.time < begin)
            return;
        if (!running)
        {
            running = true;
            from = read();
            to = goal(from);
        }
        float time = Number(args, "time", 1);
        float t = time > 0 ? (Time.time - begin) / time : 1;
        if (t < 1)
        {
            float e = args["easetype"] is EaseType.easeOutBack ? EaseOutBack(t) : t;
            write(new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e));
            return;
        }
        write(to);
        Destroy(this);
        if (args["oncomplete"] is string method)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
    }

    /// <summary>Overshoots the target a little, then settles on it.</summary>
    private static float EaseOutBack(float t)
    {
        const float s = 1.70158f;
        t -= 1;
        return t * t * ((s + 1) * t + s) + 1;
    }
}
