using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as play/ does, in the menu, with empty prefs and a fixed seed.</summary>
public abstract class GameTest
{
    protected readonly List<string> lines = new List<string>();

    static GameTest()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
    }

    protected GameTest()
    {
        Engine.Output = lines.Add;
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1f;
        Application.opened.Clear();
        Random.InitState(7);
        Program.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Do(c);
    }

    /// <summary>Sets the picks and stage and loads a scene, as the pick and stage screens leave them.</summary>
    protected static void Fight(string scene, int pla1 = 1, int pla2 = 1, int stage = 1, int sprit = 32)
    {
        PlayerPrefs.SetInt("pla1", pla1);
        PlayerPrefs.SetInt("pla11", pla1);
        PlayerPrefs.SetInt("pla3", pla1);
        PlayerPrefs.SetInt("pla2", pla2);
        PlayerPrefs.SetInt("pla22", pla2);
        PlayerPrefs.SetInt("pla32", pla2);
        PlayerPrefs.SetInt("stage", stage);
        PlayerPrefs.SetInt("sprit", sprit);
        Engine.Load(scene);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static object Get(Component c, string field)
    {
        return c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
    }

    /// <summary>Puts a short-lived hitbox with this tag just left of the target, so it lands in the next frame.</summary>
    protected static void Hit(GameObject target, string tag)
    {
        GameObject hit = new GameObject("hit") { tag = tag };
        hit.transform.position = target.transform.position - new Vector3(0.3f, 0, 0);
        hit.AddComponent<Rigidbody2D>().gravityScale = 0;
        BoxCollider2D box = hit.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        Engine.Step();
        Object.Destroy(hit);
        Engine.Step();
    }
}
