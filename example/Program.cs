using System;
using System.Linq;

using UnityEngine;

// The start: builds the world-client scene, runs two frames and prints what the screen shows.
var scene = WorldScene.Build(args.Contains("--immersive"));
Host.Frame();
Host.Frame();
foreach(var (rect, text, button) in Host.drawn) {
    Console.WriteLine((button ? "button" : "label") + " \"" + text + "\" at " + rect);
}
var open = scene.Menu.GetComponentsInChildren<MonoBehaviour>()
    .Where(m => m.GetType().Name.EndsWith("PanelManager") && m is not CommandPanelManager)
    .Select(m => m.gameObject.name).ToArray();
Console.WriteLine("menu: " + (scene.Menu.gameObject.activeInHierarchy ? "shown" : "hidden on the tablet"));
Console.WriteLine("open panels: " + (open.Any() ? string.Join(", ", open) : "none"));
