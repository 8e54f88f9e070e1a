/*
 * Checks that each pairing plays its match sound on its own source, that the sources are gone a
 * little over two seconds later, and that AudioManager's mute stops a playing sound and blocks new
 * ones until ToggleMute turns it off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void APairingPlaysItsMatchSoundAndMuteSilencesTheGame()
    {
        List<Target> shoppers = Round.Play(4);
        // Entry 1 with itself gives the good match; entries 1 and 4 give the bad one.
        shoppers[0].tableEntry = shoppers[1].tableEntry = shoppers[2].tableEntry = 1;
        shoppers[3].tableEntry = 4;
        Round.Place(shoppers[0], -6, -8);
        Round.Place(shoppers[1], 6, -8);
        Round.Place(shoppers[2], -6, 8);
        Round.Place(shoppers[3], 6, 8);
        Round.Pair(shoppers[0], shoppers[1]);
        Round.Pair(shoppers[2], shoppers[3]);
        Assert.Equal(new[] { "goodMatch", "badMatch" }, Host.Active<AudioSource>().Select(source => source.name));
        Assert.All(Host.Active<AudioSource>(), source => Assert.True(source.isPlaying));
        // Both sources remain at 1.9 seconds and are gone by 2.1.
        Host.Wait(1.9f);
        Assert.Equal(2, Host.Active<AudioSource>().Count);
        Host.Wait(0.2f);
        Assert.Empty(Host.Active<AudioSource>());

        AudioManager.PlaySFX(InputManager.Instance.badMatch);
        AudioSource playing = Host.Active<AudioSource>().Single();
        // Muting stops the playing source, its object is gone after a frame, and a sound asked for
        // while muted creates nothing.
        AudioManager.Mute();
        Host.Frame();
        Assert.False(playing.isPlaying);
        Assert.Empty(Host.Active<AudioSource>());
        AudioManager.PlaySFX(InputManager.Instance.goodMatch);
        Assert.Empty(Host.Active<AudioSource>());

        // Toggling from muted unmutes, so a new sound plays again.
        AudioManager.ToggleMute();
        AudioManager.PlaySFX(InputManager.Instance.goodMatch);
        Assert.True(Host.Active<AudioSource>().Single().isPlaying);
    }
}
