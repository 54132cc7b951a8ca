using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    StringWriter output = new();
    /// <summary>
    /// xUnit builds one instance per test, so each test captures its own console output.
    /// </summary>
    public JobTests() => Console.SetOut(output);

    [Fact]
    public void SkyTurnsAndWrapsPast360()
    {
        var skybox = new Material();
        new GameObject().AddComponent<CloudRotator>().skyboxMat = skybox;
        // Expects 365 after 73 seconds and 0 one second later, once the value is past 360.
        Engine.Frame(73);
        Assert.Equal(365, skybox.GetFloat("_Rotation"));
        Engine.Frame(1);
        Assert.Equal(0, skybox.GetFloat("_Rotation"));
    }

    [Fact]
    public void EscapeEasesMenuOutAndIn()
    {
        var pause = new GameObject().AddComponent<PauseMenuController>();
        var menu = new GameObject().AddComponent<RectTransform>();
        Engine.SetField(pause, "menu", menu);
        Engine.Frame(1, KeyCode.Escape);
        Engine.Frame(0.0625f);
        Assert.Equal(0.625f, menu.localScale.x);
        Engine.Frame(1, KeyCode.Escape);
        Engine.Frame(0.0625f);
        Assert.Equal(0.375f, menu.localScale.x);
    }

    [Fact]
    public void ExitQuits()
    {
        new GameObject().AddComponent<PauseMenuController>().ExitGame();
        Assert.True(Application.HasQuit);
    }

    [Fact]
    public void MountainEchoesAndAnswers()
    {
        var mountain = new GameObject();
        mountain.AddComponent<AudioSource>();
        var text = mountain.AddComponent<Text>();
        var voice = mountain.AddComponent<VoiceRecorder>();
        Engine.SetField(voice, "UIText", text);
        Engine.SetField(voice, "mountainResponseText", new[] { "echo" });
        Engine.Frame(1, KeyCode.Space);
        Assert.StartsWith("Listening", text.text);
        // Space was held last frame and not in this one, so GetKeyUp fires.
        Engine.Frame(1);
        Engine.Frame(1.5f);
        Assert.Equal("", text.text);
        Engine.Frame(0.5f, KeyCode.Space);
        // The speaker stub prints the clip record; done = True means Microphone.End ran before
        // playback.
        Assert.Contains("plays AudioClip { done = True }", output.ToString());
        Assert.Equal("echo", text.text);
        Engine.Frame(2);
        Engine.Frame(1);
        Assert.StartsWith("Hold", text.text);
    }

    [Fact]
    public void MissingDevicesReported()
    {
        // This object has no AudioSource either, and the emptied device list is never restored.
        Microphone.devices = [];
        new GameObject().AddComponent<VoiceRecorder>();
        Engine.Frame(1);
        Assert.Contains("no audio source detected", output.ToString());
        Assert.Contains("no microphone detected!", output.ToString());
    }
}
