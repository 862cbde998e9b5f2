// Shared start for the tests: the engine is static, so tests run one at a time, each from a fresh
// engine, fresh saved preferences, the store answering unpaid and the example's scenes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static StringWriter output = new StringWriter();

    /// <summary>A clean start, setup (saved keys) run, then the named scene loaded and woken.</summary>
    public static void Load(string scene, Action setup = null)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AppStore.answersPaid = false;
        UnityEngine.Random.InitState(1);
        output = new StringWriter();
        Console.SetOut(output);
        setup?.Invoke();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>What the game printed since the load.</summary>
    public static string Printed { get { return output.ToString(); } }

    public static bool Shown(string name) { return Scenes.Find(name) != null; }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
