// The start: does the engine's part and no more. It builds the scene, runs its first frame, then
// takes typed commands one a line until the input ends:
//   click X Y   presses Fire1 at screen pixel X, Y (origin bottom-left) and runs one frame
//   wait S      runs S seconds of frames
//   look        prints what the screen shows
using System;
using System.Globalization;
using UnityEngine;

Host.Load(Scene.Build);
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float x, y;
    if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], CultureInfo.InvariantCulture, out x)
        && float.TryParse(words[2], CultureInfo.InvariantCulture, out y))
        Host.Click(x, y);
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out x))
        Host.Wait(x);
    else if (words.Length == 1 && words[0] == "look")
        Look();
    else if (words.Length > 0)
        Console.WriteLine("commands: click X Y, wait S, look");
}

// The GUI text of the last frame, the text of each TextMesh whose object is active, and each active
// object that has a collider, or a Renderer and no drawn parent, by name and screen position.
static void Look()
{
    Console.Write(Host.GuiText);
    foreach (TextMesh mesh in Host.Active<TextMesh>())
    {
        if (mesh.text != string.Empty)
            Console.WriteLine("text \"" + mesh.text.Replace('\n', ' ') + "\" at " + OnScreen(mesh.transform));
    }
    foreach (Transform shown in Host.Active<Transform>())
    {
        Transform parent = shown.parent;
        bool parentDrawn = parent != null && parent.gameObject.active && parent.renderer != null;
        if (shown.GetComponent<Collider>() != null || shown.renderer != null && !parentDrawn)
            Console.WriteLine(shown.name + " at " + OnScreen(shown));
    }
}

static string OnScreen(Transform shown)
{
    Vector3 point = Camera.main.WorldToScreenPoint(shown.position);
    return Math.Round(point.x) + " " + Math.Round(point.y);
}
