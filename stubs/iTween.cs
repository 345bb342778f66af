// Stand-in for the iTween tween library: only what the scripts call. MoveTo moves the object in a straight
// line to the given coordinates over scaled time, then sends oncomplete; a new MoveTo replaces a running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBounce }

    Hashtable args;
    float elapsed;
    bool moving;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Destroy(target.GetComponent<iTween>());
        target.AddComponent<iTween>().args = args;
    }

    float Get(string key, float otherwise)
    {
        return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = (elapsed - Get("delay", 0)) / Get("time", 1);
        if (done < 0) return;
        bool local = Equals(args["islocal"], true);
        if (!moving) from = local ? transform.localPosition : transform.position;
        moving = true;
        Vector3 to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
        // The move is linear whatever easetype is given, unlike iTween, which eases, by default
        // with easeOutExpo.
        Vector3 at = from + (to - from) * Math.Min(done, 1);
        if (local) transform.localPosition = at;
        else transform.position = at;
        if (done < 1) return;
        Destroy(this);
        string oncomplete = (string)args["oncomplete"];
        if (!string.IsNullOrEmpty(oncomplete)) ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage(oncomplete);
    }
}
