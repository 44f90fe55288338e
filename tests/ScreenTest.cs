using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens screens through the example's host and reads what they log.</summary>
public abstract class ScreenTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected ScreenTest()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Log => output.ToString();

    /// <summary>Loads the screen and plays its first two seconds, as the example does.</summary>
    protected static void Open(string screen, params string[] prefs)
    {
        ScreenHost.Open(screen, prefs);
        ScreenHost.Play(2);
    }

    protected static GameObject Find(string name) => ScreenHost.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<GUIText>().text;
}
