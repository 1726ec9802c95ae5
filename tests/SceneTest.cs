/*
 * Resets shared state before each test: the constructor destroys the previous test's objects,
 * clears saved prefs, timeScale and the tutorial flag, and only then builds the new Scene.
 * Parallel runs are switched off because the stub engine and PlayerPrefs are shared statics.
 * Output swaps Console.Out and restores it even when the action throws.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Каждый тест начинается с чистой сцены
public abstract class SceneTest
{
    protected Scene scene;

    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        WorldManager.isTutorial = false;
        scene = new Scene();
    }

    //То, что действие написало в консоль (звуки, сцены)
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }
}
