// The host's part for the tests: a fresh world for each test, objects built as a scene holds them,
// time and input as the host gives them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    static List<KeyValuePair<FieldInfo, object>> initial;

    // Each test starts as a fresh run of the game: the engine, the saved settings and every static of
    // the game and the stand-ins as the program starts with them.
    protected World()
    {
        if (initial == null)
        {
            initial = new[] { typeof(SS).Assembly, typeof(Engine).Assembly }
                .SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
        }
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> field in initial)
        {
            MethodInfo clear = field.Value == null ? null : field.Value.GetType().GetMethod("Clear", System.Type.EmptyTypes);
            if (!field.Key.IsInitOnly)
                field.Key.SetValue(null, field.Value);
            else if (clear != null)
                clear.Invoke(field.Value, null);
        }
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    protected static T Make<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component
    {
        return Make(name, x, y, parent).AddComponent<T>();
    }

    // Registers a scene and loads it: built at the end of this frame, started in the next.
    protected static void Load(int index, string name, System.Action build = null)
    {
        Engine.AddScene(index, name, build ?? (() => { }));
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
        Engine.Step(0.1f);
    }

    // A contact the host delivers, then a frame.
    protected static void Hit(GameObject target, string other, string message = "OnCollisionEnter2D")
    {
        GameObject with = new GameObject(other);
        target.SendMessage(message, message == "OnCollisionEnter" ? (object)new Collision(with) : new Collision2D(with));
        Object.Destroy(with);
        Engine.Step(0.1f);
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / 0.1f); i++)
            Engine.Step(0.1f);
    }

    protected static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = true;
        Engine.Step(0.1f);
        Input.mouseHeld = false;
        Engine.Step(0.1f);
    }

    protected static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Step(0.1f);
    }

    protected static bool Logged(string text)
    {
        return Debug.messages.Any(m => m.Contains(text));
    }
}
