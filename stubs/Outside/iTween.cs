// Stand-in for the iTween tweening library (global class iTween): MoveTo with a position and a time,
// or with a Hash of "position", "time", "delay" and "easetype". Each MoveTo adds an
// iTween component to the moved GameObject, which waits out the delay, then moves the object's world
// position linearly (whatever the ease type) from where it is then to the target over game time
// (Time.deltaTime), and removes itself at the end. A move that starts stops the moves already running
// on the same object. The tween ends with its object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInCirc,
    }

    // The library's default length of a tween when no time is given.
    private const float DefaultTime = 1f;

    private bool configured;
    private Vector3 endPosition;
    private float time;
    private float delay;
    private bool moving;
    private Vector3 startPosition;
    private float elapsed;

    /// <summary>Makes the argument table from key, value, key, value, ...</summary>
    public static Hashtable Hash(params object[] args)
    {
        if (args == null || args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash: the arguments must come in key and value pairs");
            return null;
        }
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Add(target, position, time, 0f);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args == null || !args.ContainsKey("position") || !(args["position"] is Vector3))
        {
            Debug.LogError("iTween.MoveTo: the arguments hold no Vector3 \"position\"");
            return;
        }
        Vector3 position = (Vector3)args["position"];
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : DefaultTime;
        float delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        // "easetype" is accepted and ignored: every move is linear here.
        Add(target, position, time, delay);
    }

    private static void Add(GameObject target, Vector3 position, float time, float delay)
    {
        if (target == null)
        {
            Debug.LogError("iTween.MoveTo: no target object");
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.configured = true;
        tween.endPosition = position;
        tween.time = time;
        tween.delay = delay;
    }

    void Update()
    {
        if (!configured)
        {
            // A copy made by Instantiate carries no move of its own.
            Destroy(this);
            return;
        }
        float dt = Time.deltaTime;
        if (!moving)
        {
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f)
                {
                    return;
                }
                dt = -delay;
            }
            moving = true;
            startPosition = transform.position;
            StopOthers();
        }
        elapsed += dt;
        float t = time <= 0f ? 1f : elapsed / time;
        if (t >= 1f)
        {
            transform.position = endPosition;
            configured = false;
            Destroy(this);
            return;
        }
        Vector3 p = startPosition;
        p.x = startPosition.x + (endPosition.x - startPosition.x) * t;
        p.y = startPosition.y + (endPosition.y - startPosition.y) * t;
        p.z = startPosition.z + (endPosition.z - startPosition.z) * t;
        transform.position = p;
    }

    private void StopOthers()
    {
        iTween[] tweens = gameObject.GetComponentsInChildren<iTween>();
        for (int i = 0; i < tweens.Length; i++)
        {
            iTween other = tweens[i];
            if (!ReferenceEquals(other, this) && ReferenceEquals(other.gameObject, gameObject) && other.moving)
            {
                other.moving = false;
                other.configured = false;
                Destroy(other);
            }
        }
    }
}
