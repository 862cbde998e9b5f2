// Shared start for the tests: the engine is static, so tests run one at a time, each from a fresh
// engine, fresh saved preferences and the example's scenes.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>A clean start, then the named scene loaded and woken.</summary>
    public static void Load(string scene)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AppStore.answersPaid = false;
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static GameObject Find(string name) { return Scenes.Find(name); }

    public static bool Shown(string name) { return Find(name) != null; }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
