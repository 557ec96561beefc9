// Stand-in for iTween, the tween library: not iTween. ShakePosition alone: the object's position is
// shaken by up to the amount on each axis key given ("x", "y", "z") for "time" seconds after "delay",
// then put back; loopType loop or pingPong shakes again.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    Vector3 origin;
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
        if (elapsed < delay + Get("time"))
        {
            transform.position = origin + new Vector3(Shake("x"), Shake("y"), Shake("z"));
            return;
        }
        transform.position = origin;
        if (args.ContainsKey("loopType") && (LoopType)args["loopType"] != LoopType.none)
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
