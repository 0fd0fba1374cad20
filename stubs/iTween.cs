// Stand-in for the iTween tween library: FadeTo, MoveTo and ScaleTo, each a component on its target that tweens frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    float elapsed;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void FadeTo(GameObject target, Hashtable args) => Add(target, "alpha", args);
    public static void MoveTo(GameObject target, Hashtable args) => Add(target, "position", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args);

    static void Add(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Arg(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Value
    {
        get => kind == "alpha" ? new Vector3(guiTexture.color.a, 0, 0) : kind == "position" ? transform.position : transform.localScale;
        set
        {
            if (kind == "alpha") guiTexture.color.a = value.x;
            else if (kind == "position") transform.position = value;
            else transform.localScale = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // A missing time counts as 0 in this stub, so the tween finishes on its first frame. Real
        // iTween defaults to one second.
        float delay = Arg("delay", 0), time = Arg("time", 0);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = kind == "alpha" ? new Vector3(Arg("alpha", from.x), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
        }
        float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        // This stub moves values linearly and ignores any easetype argument. Real iTween eases
        // with easeOutExpo by default.
        Value = done < 1 ? from + (to - from) * done : to;
        if (done < 1) return;
        destroyed = true;
        gameObject.components.Remove(this);
        if (args["onComplete"] is string method) ((args["onCompleteTarget"] as GameObject) ?? gameObject).SendMessage(method);
    }
}
