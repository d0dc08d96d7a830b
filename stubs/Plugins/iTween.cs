// Small working replacement for the iTween tweening plug-in: Hash and MoveTo, as src/ calls them.
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween on the moved object: it goes to "position" over "time" seconds of game time, then sends
/// the "oncomplete" message to that object.
/// </summary>
public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    string oncomplete;

    /// <summary>A table from key, value, key, value...</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, elapsed / time);
        if (elapsed >= time)
        {
            Destroy(this);
            if (oncomplete != null) gameObject.SendMessage(oncomplete);
        }
    }
}
