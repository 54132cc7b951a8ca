using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

var skybox = new Material();
new GameObject().AddComponent<CloudRotator>().skyboxMat = skybox;
var pause = new GameObject().AddComponent<PauseMenuController>();
var menu = new GameObject().AddComponent<RectTransform>();
Engine.SetField(pause, "menu", menu);
var mountain = new GameObject();
mountain.AddComponent<AudioSource>();
var text = mountain.AddComponent<Text>();
var voice = mountain.AddComponent<VoiceRecorder>();
Engine.SetField(voice, "UIText", text);
Engine.SetField(voice, "mountainResponseText", args);

for (string line; !Application.HasQuit && (line = Console.ReadLine()) != null;)
{
    var seconds = 0.02f;
    KeyCode[] keys = [];
    // Each word is a frame length in seconds, Exit, or a held key name, so "0.5 Space" holds Space
    // for half a second.
    foreach (var word in line.Split())
        if (float.TryParse(word, CultureInfo.InvariantCulture, out var s)) seconds = s;
        else if (word == "Exit") pause.ExitGame();
        else if (Enum.TryParse(word, out KeyCode key)) keys = [.. keys, key];
    Engine.Frame(seconds, keys);
    Console.WriteLine($"rotation {skybox.GetFloat("_Rotation")}, menu {menu.localScale.x}, text \"{text.text}\"");
}
