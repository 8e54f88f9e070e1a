/*
 * Checks shooting: the first click on a free shopper fires a red arrow, a click on another fires
 * blue and pairs them with a beam, and then either the pair flies off for points or a third
 * shopper crossing the beam closes a triangle. Shoppers are placed at fixed floor points so that
 * ClickOn, which maps a world position to its screen point, hits the one meant, and entries are
 * set by hand where a score must be known.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void ARedThenABlueArrowPairTwoShoppersWithABeam()
    {
        List<Target> shoppers = Round.Play(2);
        Target red = shoppers[0], blue = shoppers[1];
        Round.Place(red, -5, 0);
        Round.Place(blue, 5, 0);

        Round.ClickOn(red);
        Arrow redArrow = Host.Active<Arrow>().Single();
        // The arrow clone is parented to the shopper it hit, its particles play, and
        // SetParticle(6) leaves its material name unchanged.
        Assert.Equal("arrowRed(Clone)", redArrow.name);
        Assert.Same(red.transform, redArrow.transform.parent);
        Assert.True(redArrow.myParticles.isPlaying);
        Assert.Equal("loveTextureQ", redArrow.myParticles.renderer.material.name);
        redArrow.SetParticle(6);
        Assert.Equal("loveTextureQ", redArrow.myParticles.renderer.material.name);

        // A blue arrow into the red shopper itself pairs nobody; the red one waits for its partner.
        Round.ClickOn(red);
        Assert.Null(red.connectedGuy);
        Assert.Empty(Host.Active<Laser>());

        Round.ClickOn(blue);
        // The score is read in red-then-blue order, and each shopper is linked to the other.
        int score = CompatibilityTable.GetScore(red.tableEntry, blue.tableEntry);
        Assert.Equal(score, red.compatibilityScore);
        Assert.Same(blue, red.connectedGuy);
        Assert.Same(red, blue.connectedGuy);
        // A score of 5 gives a life back, from three to four; any other score leaves three.
        Assert.Equal(score == 5 ? 4 : 3, GUIthings.Instance.GetLife());
        // The shown line is one that the table gives for this score and red's entry.
        Assert.Contains(InputManager.compatText, CompatibilityTableTests.Picks(() => CompatibilityTable.GetConnectionText(score, red.tableEntry)));
        Assert.Contains(InputManager.compatText, Host.GuiText);
        List<Arrow> arrows = Host.Active<Arrow>();
        // Pairing adds two blue arrows after the red one, whose particles take the score's
        // texture, e.g. loveTexture5 for a score of 5.
        Assert.Equal(new[] { "arrowRed(Clone)", "arrowBlue(Clone)", "arrowBlue(Clone)" }, arrows.Select(arrow => arrow.name));
        Assert.All(arrows.Skip(1), arrow => Assert.Equal("loveTexture" + score, arrow.myParticles.renderer.material.name));
        Laser beam = Host.Active<Laser>().Single();
        Assert.Same(red, beam.redTarget);
        Assert.Same(blue, beam.blueTarget);

        // A paired shopper takes no arrow.
        Round.ClickOn(red);
        // The arrow count stays at three.
        Assert.Equal(3, Host.Active<Arrow>().Count);
    }

    [Fact]
    public void APairMeetsAndFliesOffScoringTenAPoint()
    {
        List<Target> shoppers = Round.Play(2);
        // Entry 1 with itself raises the lives to four, so it scores 5, and 5 points at ten each
        // give the 50 below.
        shoppers[0].tableEntry = shoppers[1].tableEntry = 1;
        Round.Place(shoppers[0], -3, 0);
        Round.Place(shoppers[1], 3, 0);
        Round.Pair(shoppers[0], shoppers[1]);
        Assert.Equal(4, GUIthings.Instance.GetLife());

        float highest = 0;
        // WaitUntil checks after each frame; highest records the blue shopper's peak height, which
        // must pass 2 from the floor height of 1.
        Round.WaitUntil(() =>
        {
            highest = System.Math.Max(shoppers[1].transform.position.y, highest);
            return InputManager.Targets.Count == 0;
        }, 30);
        Assert.Empty(InputManager.Targets);
        Assert.True(highest > 2);
        Assert.Equal(50, GUIthings.score);
        Assert.Empty(Host.Active<Laser>());
    }

    [Fact]
    public void AShopperTouchingABeamMakesATriangleThatCostsALifeAndTenPointsEach()
    {
        List<Target> shoppers = Round.Play(3);
        Target red = shoppers[0], blue = shoppers[1], third = shoppers[2];
        // Entries 1 and 4 leave the lives at three, so this pair does not score 5.
        red.tableEntry = 1;
        blue.tableEntry = 4;
        Round.Place(red, -6, 0);
        Round.Place(blue, 6, 0);
        Round.Place(third, 0, 7);
        Round.Pair(red, blue);
        Host.Frame();
        Assert.Single(Host.Active<Laser>());
        Assert.Equal(3, GUIthings.Instance.GetLife());

        // Half a unit from the red-blue beam along z, the third shopper touches it; two more beams
        // close the triangle and one life is lost.
        Round.Place(third, 0, 0.5f);
        Host.Frame();
        Assert.Equal(3, Host.Active<Laser>().Count);
        Assert.Equal(2, GUIthings.Instance.GetLife());
        Host.Wait(4.8f);
        Assert.All(shoppers, shopper => Assert.Equal(TargetStates.triangled, shopper.myState));

        Round.WaitUntil(() => InputManager.Targets.Count == 0, 60);
        Assert.Empty(InputManager.Targets);
        // Minus ten for each of the three shoppers gives -30, and the lives stay at two once they
        // are gone.
        Assert.Equal(-30, GUIthings.score);
        Assert.Equal(2, GUIthings.Instance.GetLife());
    }
}
