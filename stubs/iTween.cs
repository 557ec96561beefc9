// Stand-in for iTween, the tween library: not iTween. ShakePosition: the object's position is shaken by
// up to the amount on each axis key given ("x", "y", "z") for "time" seconds after "delay", then put
// back; loopType loop or pingPong shakes again. ScaleTo: the object's localScale goes from where it is
// to "scale" over "time" after "delay"; pingPong goes back again and repeats, loop starts again.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    Vector3 origin, end;
    bool scaling;
    float elapsed;

    public static Hashtable Hash(params object[] keysAndValues)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            table[keysAndValues[i]] = keysAndValues[i + 1];
        return table;
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.origin = target.transform.position;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.scaling = true;
        tween.origin = target.transform.localScale;
        tween.end = (Vector3)args["scale"];
    }

    float Get(string key)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Get("delay");
        if (elapsed < delay)
            return;
        float time = Get("time");
        if (elapsed < delay + time)
        {
            if (scaling)
                transform.localScale = Vector3.Lerp(origin, end, (elapsed - delay) / time);
            else
                transform.position = origin + new Vector3(Shake("x"), Shake("y"), Shake("z"));
            return;
        }
        LoopType loop = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
        if (!scaling)
            transform.position = origin;
        else if (loop == LoopType.pingPong)
        {
            transform.localScale = end;
            end = origin;
            origin = transform.localScale;
        }
        else
            transform.localScale = loop == LoopType.loop ? origin : end;
        if (loop != LoopType.none)
            elapsed = delay;
        else
            Destroy(this);
    }

    float Shake(string axis)
    {
        float amount = Get(axis);
        return Random.Range(-amount, amount);
    }
}
