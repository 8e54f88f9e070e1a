using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as it is in the engine: one round at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a round of the scene that play/ builds, through the stand-in's frames and clicks.</summary>
static class Round
{
    /// <summary>Builds the scene and runs its first frame, the intro.</summary>
    public static void Open()
    {
        GUIthings.score = 0;
        InputManager.compatText = string.Empty;
        Host.Load(Scene.Build);
        Host.Frame();
    }

    /// <summary>Opens a round and clicks past the intro, keeping the first shoppers only.</summary>
    public static List<Target> Play(int shoppers)
    {
        Open();
        Host.Click(400, 300);
        foreach (Target extra in InputManager.Targets.Skip(shoppers))
            Object.Destroy(extra.gameObject);
        Host.Frame();
        return InputManager.Targets.ToList();
    }

    public static void Place(Target shopper, float x, float z)
    {
        shopper.transform.position = new Vector3(x, 1, z);
    }

    public static void ClickOn(Component shown)
    {
        Vector3 point = Camera.main.WorldToScreenPoint(shown.transform.position);
        Host.Click(point.x, point.y);
    }

    /// <summary>Red arrow into the first, blue into the second, which pairs them.</summary>
    public static void Pair(Target red, Target blue)
    {
        ClickOn(red);
        ClickOn(blue);
    }

    public static void WaitUntil(System.Func<bool> done, float seconds)
    {
        for (int frame = 0; frame < seconds / Time.deltaTime && !done(); frame++)
            Host.Frame();
    }
}
