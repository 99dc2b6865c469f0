// Stand-in for LeanTween, the tweening plug-in, written from the game's calls only: moves, rotations and scales
// of a GameObject's transform, linear, frame by frame, on the engine's frames. A hidden "~LeanTween" object
// that survives scene loads runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal int kind, axes, passes = 1;
    internal Vector3 from, to;
    internal float time, passed;
    internal Action onComplete;
    internal bool done;

    // To the target and back, loops times.
    public LTDescr setLoopPingPong(int loops)
    {
        // A count of -1 gives passes = -2 here, so update ends the tween after one pass and then
        // calls onComplete, unlike LeanTween, where -1 ping-pongs without end.
        passes = loops * 2;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    const int Move = 0, MoveLocal = 1, Rotate = 2, Scale = 3, X = 1, Y = 2, Z = 4, All = 7;
    static readonly List<LTDescr> tweens = new List<LTDescr>(), added = new List<LTDescr>();
    static GameObject runner;

    /// <summary>
    /// The maxSimultaneousTweens argument is ignored in this stub, whose lists grow without limit;
    /// LeanTween sizes its pool of tweens from it.
    /// </summary>
    public static void init(int maxSimultaneousTweens)
    {
        if (runner != null) return;
        tweens.Clear();
        added.Clear();
        runner = new GameObject("~LeanTween");
        runner.AddComponent<LeanTweenRunner>();
        UnityEngine.Object.DontDestroyOnLoad(runner);
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time) => Add(gameObject, Move, X, new Vector3(to, 0, 0), time);
    public static LTDescr moveZ(GameObject gameObject, float to, float time) => Add(gameObject, Move, Z, new Vector3(0, 0, to), time);
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) => Add(gameObject, MoveLocal, All, to, time);
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) => Add(gameObject, MoveLocal, X, new Vector3(to, 0, 0), time);
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) => Add(gameObject, MoveLocal, Y, new Vector3(0, to, 0), time);
    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) => Add(gameObject, MoveLocal, Z, new Vector3(0, 0, to), time);
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) => Add(gameObject, Rotate, All, to, time);
    public static LTDescr rotateY(GameObject gameObject, float to, float time) => Add(gameObject, Rotate, Y, new Vector3(0, to, 0), time);
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) => Add(gameObject, Rotate, Z, new Vector3(0, 0, to), time);
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(gameObject, Scale, All, to, time);
    public static LTDescr scaleX(GameObject gameObject, float to, float time) => Add(gameObject, Scale, X, new Vector3(to, 0, 0), time);
    public static LTDescr scaleY(GameObject gameObject, float to, float time) => Add(gameObject, Scale, Y, new Vector3(0, to, 0), time);

    static LTDescr Add(GameObject target, int kind, int axes, Vector3 to, float time)
    {
        init(0);
        LTDescr d = new LTDescr { target = target, kind = kind, axes = axes, to = to, time = time, from = Read(target.transform, kind) };
        added.Add(d);
        return d;
    }

    static Vector3 Read(Transform t, int kind) =>
        kind == Move ? t.position : kind == MoveLocal ? t.localPosition : kind == Rotate ? t.localEulerAngles : t.localScale;

    static void Write(LTDescr d, float k)
    {
        Transform t = d.target.transform;
        Vector3 v = Read(t, d.kind), at = d.from + (d.to - d.from) * k;
        if ((d.axes & X) != 0) v.x = at.x;
        if ((d.axes & Y) != 0) v.y = at.y;
        if ((d.axes & Z) != 0) v.z = at.z;
        if (d.kind == Move) t.position = v;
        else if (d.kind == MoveLocal) t.localPosition = v;
        else if (d.kind == Rotate) t.localEulerAngles = v;
        else t.localScale = v;
    }

    // Tweens made during a frame (an onComplete chain among them) start moving on the next one.
    internal static void update()
    {
        tweens.AddRange(added);
        added.Clear();
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.target == null)
            {
                d.done = true;
                continue;
            }
            d.passed += Time.deltaTime;
            float k = d.time <= 0 ? 1 : Math.Min(1, d.passed / d.time);
            Write(d, k);
            if (k < 1) continue;
            if (--d.passes > 0)
            {
                (d.from, d.to) = (d.to, d.from);
                d.passed = 0;
                continue;
            }
            d.done = true;
            try { d.onComplete?.Invoke(); }
            catch (Exception e) { Engine.Report(e); }
        }
        tweens.RemoveAll(d => d.done);
    }
}

class LeanTweenRunner : MonoBehaviour
{
    void Update() => LeanTween.update();
}
