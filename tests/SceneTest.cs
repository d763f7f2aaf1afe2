using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time 0 and builds the objects its scene would hold.</summary>
public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>An object with a collider, tagged as its name.</summary>
    protected static GameObject Tagged(string tag, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject obj = Obj(tag, x, y, parent);
        obj.tag = tag;
        obj.AddComponent<Collider2D>();
        return obj;
    }

    /// <summary>The "Canvas" with the ScoreManager and its placar.</summary>
    protected static ScoreManager Score()
    {
        GameObject canvas = Obj("Canvas");
        var score = canvas.AddComponent<ScoreManager>();
        score.placar = canvas.AddComponent<Text>();
        return score;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 50); i++) Engine.Frame();
    }

    protected static void Press(string key)
    {
        Input.Press(key);
        Engine.Frame();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static int Count<T>() => UnityEngine.Object.FindObjectsOfType<T>().Length;
}
