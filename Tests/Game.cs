using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game at the main menu, as the Example does, and plays lines in it.</summary>
public abstract class Game
{
    protected Game()
    {
        Random.InitState(3);
        Host.Start();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static string Text(string name) => Get<TMP_Text>(name).text;

    protected static int Count(string name) => Engine.Scene().Count(o => o.name == name);

    protected static void Play(params string[] lines)
    {
        foreach (var line in lines) Assert.True(Host.Play(line), line);
    }

    /// <summary>An enemy touching the given object, dx to its side.</summary>
    protected static void Foe(string at, float dx = 0)
    {
        var foe = new GameObject("Foe") { tag = "Enemy" };
        foe.AddComponent<Collider2D>().isTrigger = true;
        foe.transform.position = Find(at).transform.position + new Vector3(dx, 0, 0);
    }
}
