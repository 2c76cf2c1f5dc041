using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine, the game's statics as a new run has them, and a save folder
/// of its own. Scenes are built as a loaded scene joins them: parts made by Wire, scripts' fields set
/// in the builder, Awake once the builder ends.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> statics = Snapshot();
    protected readonly string saveFile;

    protected GameTest()
    {
        NewRun();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        saveFile = Path.Combine(Application.persistentDataPath, "playerInfo.dat");
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>As if the app started again: no objects, the statics as first loaded.</summary>
    protected static void NewRun()
    {
        Engine.Reset();
        foreach ((FieldInfo field, object value) in statics) field.SetValue(null, Copy(value));
    }

    static List<(FieldInfo, object)> Snapshot()
    {
        List<(FieldInfo, object)> all = new List<(FieldInfo, object)>();
        foreach (Type type in typeof(MainScene).Assembly.GetTypes())
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) all.Add((f, Copy(f.GetValue(null))));
        }
        return all;
    }

    static object Copy(object value) =>
        value is IList && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), value) : value;

    protected static GameObject Go(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        return go;
    }

    protected static T Add<T>(string name = null, Transform parent = null, string tag = "Untagged") where T : Component, new() =>
        Go(name ?? typeof(T).Name, parent, tag).AddComponent<T>();

    /// <summary>
    /// Gives each unset public field of an engine type a part, as the scene's wiring would: a
    /// Rigidbody2D on the script's own object, other parts on new children (GameObjects inactive,
    /// as panels and medals wait to be shown), clips one second long.
    /// </summary>
    protected static T Wire<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            object part = null;
            if (f.GetValue(script) != null) continue;
            if (t == typeof(Rigidbody2D)) part = script.GetComponent<Rigidbody2D>() ?? script.gameObject.AddComponent<Rigidbody2D>();
            else if (t == typeof(GameObject)) part = Go(f.Name, script.transform);
            else if (t == typeof(Transform)) part = Go(f.Name, script.transform).transform;
            else if (t == typeof(AudioClip)) part = new AudioClip { length = 1 };
            else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Engine).Assembly)
                part = AddPart(Go(f.Name, script.transform), t);
            if (part is GameObject go) go.SetActive(false);
            if (part != null) f.SetValue(script, part);
        }
        return script;
    }

    /// <summary>Builds a level with the given builder and loads it.</summary>
    protected static void Load(string level, Action build)
    {
        Engine.RegisterScene(level, build);
        Application.LoadLevel(level);
    }

    static object AddPart(GameObject go, Type part) =>
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(go, null);

    protected static GameObject Prefab(string name, params Type[] parts)
    {
        GameObject go = Engine.Prefab(name);
        foreach (Type t in parts) AddPart(go, t);
        return go;
    }

    protected static void Touch(params float[] xs)
    {
        Input.touches = Array.ConvertAll(xs, x => new Touch { position = new Vector2(x, 100), phase = TouchPhase.Stationary });
    }

    /// <summary>The object tagged DataPersistence, as the main menu leaves it.</summary>
    protected static DataPersistence Persistence() =>
        Add<DataPersistence>("DataPersistence", null, "DataPersistence");

    protected static BlenderLid.Juices Juice(string name = "Apple Juice", int mass = 4, float apple = 100, float strawberry = 0) =>
        new BlenderLid.Juices(1, 0.5f, 0, apple, 0, 0, 0, 0, 0, strawberry, 0, mass, name, "Apple: " + apple + "%, \n");

    /// <summary>Pop A Wheelie's rider with its cloud prefab; the road holds it up, so it does not fall.</summary>
    protected static YouOnCycle Cycle()
    {
        YouOnCycle you = Wire(Add<YouOnCycle>("You", null, "YouOnCycle"));
        you.rb2d.isKinematic = true;
        you.cloud = Prefab("Cloud", typeof(UnityEngine.UI.Image), typeof(Rigidbody2D), typeof(PopAWheelieCloud));
        you.cloudSprites = Sprites(8);
        return you;
    }

    protected static Sprite[] Sprites(int n)
    {
        Sprite[] sprites = new Sprite[n];
        for (int i = 0; i < n; i++) sprites[i] = new Sprite { name = "sprite " + i };
        return sprites;
    }
}
