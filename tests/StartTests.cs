/*
 * Checks a round's opening: the intro and the click that ends it, the ten shoppers
 * CharacterBuilder spawns and dresses, a single-texture character, shoppers idling and wandering,
 * and the score and heart display. Each test calls Round.Open, which loads a new scene and runs
 * the intro frame; only the first test clicks past the intro, so the others look at the scene
 * while the intro shows, the wandering test for 600 frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheRoundOpensOnTheIntroAndAClickStartsPlay()
    {
        Round.Open();
        Assert.Contains("Good morning!  Welcome", Host.GuiText);
        Assert.True(GUIthings.Instance.IntroScreen.active);

        // The centre of the 800 by 600 screen.
        Host.Click(400, 300);
        Assert.False(GUIthings.Instance.IntroScreen.active);
        Assert.Equal(InputManager.gameState.playing, InputManager.Instance.myState);
        Assert.DoesNotContain("Good morning!", Host.GuiText);
    }

    [Fact]
    public void TenShoppersSpawnOnTheFloorEachPartWearingATextureOfItsOwnArray()
    {
        Round.Open();
        CharacterBuilder builder = Host.Active<CharacterBuilder>().Single();
        // The arrays are in the same order as the parts below, so part i must wear a texture from
        // array i.
        Texture2D[][] arrays = { builder.hat, builder.mustache, builder.hair, builder.eyes, builder.legs, builder.skin, builder.shirt };
        List<string> looks = new List<string>();
        Assert.Equal(10, InputManager.Targets.Count);
        foreach (Target shopper in InputManager.Targets)
        {
            Vector3 position = shopper.transform.position;
            // Height 1 and x and z within -10 to 10 keep each shopper on the 20 by 20 floor.
            Assert.True(position.y == 1 && Mathf.Clamp(position.x, -10, 10) == position.x && Mathf.Clamp(position.z, -10, 10) == position.z);
            Character character = shopper.GetComponent<Character>();
            GameObject[] parts = { character.hat, character.mustache, character.hair, character.eyes, character.legs, character.skin, character.shirt };
            for (int i = 0; i < parts.Length; i++)
                Assert.Contains((Texture2D)parts[i].renderer.material.mainTexture, arrays[i]);
            looks.Add(string.Join(" ", parts.Select(part => part.renderer.material.mainTexture.name)));
        }
        // At least two shoppers differ in some part's texture, so the looks are not all the same.
        Assert.True(looks.Distinct().Count() > 1);
    }

    [Fact]
    public void ASingleTextureCharacterWearsAWhiteAndGrayFractal()
    {
        Round.Open();
        CharacterBuilder builder = Host.Active<CharacterBuilder>().Single();
        builder.CreateSingleTextureCharacter();

        Texture2D texture = (Texture2D)builder.renderer.material.mainTexture;
        // The built texture is 128 by 128, white at (3, 5) and gray at (4, 3); the newest shopper
        // wears that same texture object and no other shopper does.
        Assert.Equal(128, texture.width);
        Assert.Equal(128, texture.height);
        Assert.Equal(Color.white, texture.GetPixel(3, 5));
        Assert.Equal(Color.gray, texture.GetPixel(4, 3));
        Target newShopper = Host.Active<Target>().Last();
        Assert.Same(texture, newShopper.renderer.material.mainTexture);
        Assert.Single(Host.Active<Target>(), shopper => shopper.renderer.material.mainTexture == texture);
    }

    [Fact]
    public void ShoppersIdleWanderAndThinkOfTheirInterestOnTheFloor()
    {
        Round.Open();
        // Each shopper's state from the previous frame, so a shopper that only just set off is not
        // checked for a hidden bubble.
        Dictionary<Target, TargetStates> before = InputManager.Targets.ToDictionary(shopper => shopper, shopper => shopper.myState);
        foreach (Target shopper in InputManager.Targets)
        {
            // Each opening thought is one of the lines GetDialogue gives for that shopper's entry.
            string thought = shopper.bubble.GetComponentInChildren<TextMesh>().text;
            Assert.Contains(thought, CompatibilityTableTests.Picks(() => CompatibilityTable.GetDialogue(shopper.tableEntry)));
        }
        bool shown = false, walked = false;
        // Over 600 frames every shopper stays on the floor and its shadow at height 1.
        for (int frame = 0; frame < 600; frame++)
        {
            Host.Frame();
            foreach (Target shopper in InputManager.Targets)
            {
                Vector3 position = shopper.transform.position;
                Assert.True(position.y == 1 && Mathf.Clamp(position.x, -10, 10) == position.x && Mathf.Clamp(position.z, -10, 10) == position.z);
                Assert.Equal(1, shopper.GetComponent<Character>().shadow.transform.position.y);
                // A shopper that set off this frame hides its bubble in the next step.
                if (shopper.myState == TargetStates.walking && before[shopper] == TargetStates.walking)
                    Assert.False(shopper.bubble.active);
                shown |= shopper.bubble.active;
                walked |= shopper.myState == TargetStates.walking;
                before[shopper] = shopper.myState;
            }
        }
        // Across the run at least one bubble showed and at least one shopper walked.
        Assert.True(shown && walked);
    }

    [Fact]
    public void TheScoreAndOneLitHeartPerLifeShow()
    {
        Round.Open();
        GUIthings gui = GUIthings.Instance;
        // Hearts read left to right as 1 for lit and 0 for dark, so "110" means two lives.
        System.Func<string> lit = () => string.Concat(new[] { gui.heart1, gui.heart2, gui.heart3 }.Select(heart => heart.active ? "1" : "0"));
        Assert.Equal("SCORE: 0", gui.scoreText.text);
        Assert.Equal("111", lit());

        gui.ChangeScore(30);
        Assert.Equal("SCORE: 30", gui.scoreText.text);
        gui.LoseLife();
        Assert.Equal("110", lit());
        gui.LoseLife();
        Assert.Equal("100", lit());
        // Two more losses after one life leave every heart dark.
        gui.LoseLife();
        gui.LoseLife();
        Assert.Equal("000", lit());
        // Five gains stop at four lives, while only three hearts exist to light.
        for (int i = 0; i < 5; i++)
            gui.GainLife();
        Assert.Equal(4, gui.GetLife());
        Assert.Equal("111", lit());
    }
}
