/*
 * Checks how a round ends: losing every life shows the dead screen and a high-score table, one
 * shopper left is a lonely win, an empty floor is a perfect win, and play-again opens a new round.
 * Each test starts with Round.Play, which resets the score and loads a fresh scene, then runs two
 * frames after the deciding event before checking the state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundEndTests
{
    /// <summary>
    /// The round opens with three lives, so three losses use them all up.
    /// </summary>
    static GUIthings Die(int score)
    {
        GUIthings gui = GUIthings.Instance;
        gui.ChangeScore(score);
        for (int i = 0; i < 3; i++)
            gui.LoseLife();
        Host.Frame();
        Host.Frame();
        return gui;
    }

    [Fact]
    public void WithNoLivesLeftTheDeadScreenAndTheHighScoresShow()
    {
        Round.Play(10);
        GUIthings gui = Die(500000);
        Assert.Equal(InputManager.gameState.dead, InputManager.Instance.myState);
        Assert.True(gui.deadScreen.active && gui.playAgainButton.active);
        Assert.False(gui.heart1.active || gui.heart2.active || gui.heart3.active || gui.scoreText.gameObject.active);
        Assert.False(gui.perfectWin.active || gui.lonelyWin.active);
        // The player's score is slotted among the fixed entries by value: 500000 lands between
        // 1000000 and 100000.
        Assert.Equal(new[] { "CBP 10000000", "DLP 1000000", "YOU 500000", "DCF 100000", "MDF 10000" },
            Host.GuiText.Split('\n', System.StringSplitOptions.RemoveEmptyEntries));

        // Once dead, shoppers stop moving: their positions three seconds later equal those at
        // death.
        List<Vector3> standing = InputManager.Targets.Select(shopper => shopper.transform.position).ToList();
        Host.Wait(3);
        Assert.Equal(standing, InputManager.Targets.Select(shopper => shopper.transform.position));
    }

    [Fact]
    public void TheLastShopperStandingIsALonelyWinAtTheLoserAnchor()
    {
        Target last = Round.Play(1).Single();
        Host.Frame();
        Host.Frame();
        GUIthings gui = GUIthings.Instance;
        Assert.Equal(InputManager.gameState.won, InputManager.Instance.myState);
        Assert.True(gui.lonelyWin.active && gui.playAgainButton.active);
        Assert.False(gui.deadScreen.active || gui.perfectWin.active);
        // The last shopper is moved onto the loser anchor and enlarged, and its thought bubble is
        // hidden.
        Assert.Equal(gui.loserAnchor.position, last.transform.position);
        Assert.Equal(3.201747f, last.transform.localScale.x);
        Assert.False(last.bubble.active);
        // The score table still shows after a win, here with a score of 0.
        Assert.Contains("YOU 0", Host.GuiText);
    }

    [Fact]
    public void AnEmptyFloorIsAPerfectWin()
    {
        Round.Play(0);
        Host.Frame();
        Host.Frame();
        GUIthings gui = GUIthings.Instance;
        Assert.Equal(InputManager.gameState.perfect, InputManager.Instance.myState);
        Assert.True(gui.perfectWin.active && gui.playAgainButton.active);
        Assert.False(gui.deadScreen.active || gui.lonelyWin.active);
    }

    [Fact]
    public void PlayAgainOpensANewRoundKeepingTheScoreOnlyAfterAWin()
    {
        Round.Play(10);
        // Clicking the button's screen point after a loss brings back the intro with ten new
        // shoppers, three lives and the score reset to 0.
        Round.ClickOn(Die(70).playAgainButton.transform);
        Host.Frame();
        Assert.Equal(InputManager.gameState.intro, InputManager.Instance.myState);
        Assert.True(GUIthings.Instance.IntroScreen.active);
        Assert.Contains("Good morning!", Host.GuiText);
        Assert.Equal(10, InputManager.Targets.Count);
        Assert.Equal(3, GUIthings.Instance.GetLife());
        Assert.Equal("SCORE: 0", GUIthings.Instance.scoreText.text);

        // After a perfect win the 70 points set here carry into the next round's score text.
        Round.Play(0);
        GUIthings.Instance.ChangeScore(70);
        Host.Frame();
        Host.Frame();
        Round.ClickOn(GUIthings.Instance.playAgainButton.transform);
        Host.Frame();
        Assert.Equal(InputManager.gameState.intro, InputManager.Instance.myState);
        Assert.Equal("SCORE: 70", GUIthings.Instance.scoreText.text);
    }
}
