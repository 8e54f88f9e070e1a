/*
 * Builds the playing scene in code. It creates a camera that carries the GUI script and its child
 * parts, an input object holding arrow and beam prefabs and two sound clips, a character builder
 * with texture sets and a shopper prefab, and a message box. Host calls Build at the start and
 * again on every Application.LoadLevel, so Build must make everything from nothing. Each prefab is
 * built as a live object, finished with all its children, and then taken out of the scene by
 * Host.Prefab, so the frame loop never runs it. The art is Materials and 1x1 Textures that carry
 * only a name.
 */
using UnityEngine;

/// <summary>
/// Builds in code what the engine's scene held: its objects wired to each other, to the prefabs and
/// to the art. Missing art is blank named placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Runs on an empty scene each time, because Host clears the scene before calling it, so each
    /// object made here exists once.
    /// </summary>
    public static void Build()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(0, 20, 0);
        mainCamera.AddComponent<Camera>();
        GUIthings gui = mainCamera.AddComponent<GUIthings>();
        gui.heart1 = Part(mainCamera, "heart1", new Vector3(-9, -10, 9), true);
        gui.heart2 = Part(mainCamera, "heart2", new Vector3(-8, -10, 9), true);
        gui.heart3 = Part(mainCamera, "heart3", new Vector3(-7, -10, 9), true);
        gui.IntroScreen = Part(mainCamera, "IntroScreen", new Vector3(0, -10, 0), true);
        // The score has no Renderer, so it shows only through its TextMesh, which look prints when
        // the text is not empty.
        gui.scoreText = Part(mainCamera, "scoreText", new Vector3(7, -10, 9), false).AddComponent<TextMesh>();
        // This part is only a position to anchor to, with no Renderer and no collider.
        gui.loserAnchor = Part(mainCamera, "loserAnchor", new Vector3(0, -15, 2), false).transform;
        gui.playAgainButton = Part(mainCamera, "playAgainButton", new Vector3(0, -10, -7), true);
        // This is the one collider under the camera, a box 6 wide, 1 high and 2 deep before
        // localScale, for Physics.Raycast to hit.
        gui.playAgainButton.AddComponent<BoxCollider>().size = new Vector3(6, 1, 2);
        gui.deadScreen = Part(mainCamera, "deadScreen", new Vector3(0, -11, 0), true);
        gui.perfectWin = Part(mainCamera, "perfectWin", new Vector3(0, -11, 0), true);
        gui.lonelyWin = Part(mainCamera, "lonelyWin", new Vector3(0, -11, 0), true);
        // Host.Active skips inactive objects, so these four are neither updated, raycast nor
        // listed by look while they stay inactive.
        foreach (GameObject hidden in new[] { gui.playAgainButton, gui.deadScreen, gui.perfectWin, gui.lonelyWin })
            hidden.active = false;

        InputManager input = new GameObject("InputManager").AddComponent<InputManager>();
        input.arrowRedPrefab = ArrowPrefab("arrowRed");
        input.arrowBluePrefab = ArrowPrefab("arrowBlue");
        input.laserbeamPrefab = BeamPrefab();
        // The stub AudioSource reports isPlaying for a clip's length after PlayOneShot, so each of
        // these clips counts as playing for two seconds.
        input.goodMatch = new AudioClip { name = "goodMatch", length = 2 };
        input.badMatch = new AudioClip { name = "badMatch", length = 2 };

        GameObject builderObject = new GameObject("CharacterBuilder");
        builderObject.transform.position = new Vector3(0, -1, 0);
        // It has a Renderer and a parent that is not drawn, so look lists it by name.
        builderObject.AddComponent<Renderer>().material = Blank("CharacterBuilder");
        CharacterBuilder builder = builderObject.AddComponent<CharacterBuilder>();
        // Textures names its items from 1, so this gives hat1, hat2 and hat3.
        builder.hat = Textures("hat", 3);
        builder.mustache = Textures("mustache", 2);
        builder.hair = Textures("hair", 3);
        builder.eyes = Textures("eyes", 2);
        builder.legs = Textures("legs", 2);
        builder.skin = Textures("skin", 3);
        builder.shirt = Textures("shirt", 3);
        builder.characterPrefab = ShopperPrefab();

        GameObject messageBox = new GameObject("MessageBox");
        messageBox.AddComponent<MessageBox>().myText = messageBox.AddComponent<TextMesh>();
    }

    static GameObject ShopperPrefab()
    {
        GameObject shopper = new GameObject("shopper");
        // All eight drawn parts have a zero offset, so they sit at (0, 1, 0) with the shopper, and
        // the bubble sits at (0, 2, 1).
        shopper.transform.position = new Vector3(0, 1, 0);
        shopper.AddComponent<Renderer>().material = Blank("shopper");
        // The radius stays at the default 0.5. Collider.Touch needs a sphere on one side, so this
        // sphere is what lets the laser's box trigger meet a shopper.
        shopper.AddComponent<SphereCollider>();
        Target target = shopper.AddComponent<Target>();
        Character character = shopper.AddComponent<Character>();
        character.hat = Part(shopper, "hat", Vector3.zero, true);
        character.mustache = Part(shopper, "mustache", Vector3.zero, true);
        character.hair = Part(shopper, "hair", Vector3.zero, true);
        character.eyes = Part(shopper, "eyes", Vector3.zero, true);
        character.legs = Part(shopper, "legs", Vector3.zero, true);
        character.skin = Part(shopper, "skin", Vector3.zero, true);
        character.shirt = Part(shopper, "shirt", Vector3.zero, true);
        character.shadow = Part(shopper, "shadow", Vector3.zero, true);
        target.bubble = Part(shopper, "bubble", new Vector3(0, 1, 1), false);
        Part(target.bubble, "thought", Vector3.zero, false).AddComponent<TextMesh>();
        // Host.Prefab removes the object and the children it has at that moment. It must come
        // after every Part call, or later parts would stay in the scene and run.
        Host.Prefab(shopper);
        return shopper;
    }

    static GameObject ArrowPrefab(string name)
    {
        GameObject arrow = new GameObject(name);
        Arrow script = arrow.AddComponent<Arrow>();
        script.myParticles = arrow.AddComponent<ParticleSystem>();
        arrow.AddComponent<Renderer>().material = Blank(name);
        script.loveTextureQ = Blank("loveTextureQ");
        script.loveTexture1 = Blank("loveTexture1");
        script.loveTexture2 = Blank("loveTexture2");
        script.loveTexture3 = Blank("loveTexture3");
        script.loveTexture4 = Blank("loveTexture4");
        script.loveTexture5 = Blank("loveTexture5");
        Host.Prefab(arrow);
        return arrow;
    }

    /// <summary>It lies off the floor, so that its first physics step, before its first Update
    /// places it, touches nobody.</summary>
    static GameObject BeamPrefab()
    {
        GameObject beam = new GameObject("laserbeam");
        beam.transform.position = new Vector3(0, -100, 0);
        // With the default box size of 1, this scale gives a trigger box of 0.3 by 0.3 by 1.
        beam.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        // The Host frame loop calls the Laser's OnTriggerEnter when this box first overlaps a
        // non-trigger collider, such as a shopper's sphere.
        beam.AddComponent<BoxCollider>().isTrigger = true;
        Laser laser = beam.AddComponent<Laser>();
        laser.beamBody = Part(beam, "beamBody", Vector3.zero, true);
        laser.beamSpiral = Part(beam, "beamSpiral", Vector3.zero, true);
        Host.Prefab(beam);
        return beam;
    }

    static GameObject Part(GameObject parent, string name, Vector3 offset, bool drawn)
    {
        GameObject part = new GameObject(name);
        // The offset is taken from the parent's position at the time of the call: the camera at
        // (0, 20, 0) plus (-9, -10, 9) puts heart1 at (-9, 10, 9).
        part.transform.position = parent.transform.position + offset;
        part.transform.parent = parent.transform;
        // An undrawn part has no Renderer, so look lists it only if it carries a collider.
        if (drawn)
            part.AddComponent<Renderer>().material = Blank(name);
        return part;
    }

    static Material Blank(string name)
    {
        return new Material { name = name };
    }

    static Texture2D[] Textures(string name, int count)
    {
        Texture2D[] textures = new Texture2D[count];
        for (int i = 0; i < count; i++)
            textures[i] = new Texture2D(1, 1) { name = name + (i + 1) };
        return textures;
    }
}
