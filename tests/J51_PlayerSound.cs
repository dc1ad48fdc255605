/*
 * PlayerSound picks its AudioSource's clip by index, sets loop and pitch from audio_pitch, and
 * plays. An index past the clip array changes nothing. Check_AudioPlay stops or restarts by its
 * last flag and switches the clip when the index differs. A disabled source keeps its clip.
 */
using UnityEngine;
using Xunit;

public class J51_PlayerSound : World
{
    [Fact]
    public void Plays_by_index_with_its_settings_and_Check_AudioPlay_restarts_or_stops()
    {
        var sound = Obj("Player").AddComponent<PlayerSound>();
        var source = sound.GetComponent<AudioSource>();
        sound._audio = source;
        sound.audio_clip = new[] { new AudioClip { name = "bite" }, new AudioClip { name = "howl" } };
        sound.audio_pitch = 1.2f;
        sound.SetAudioPlay2(1, true, 0);
        Assert.Equal("howl", source.clip.name);
        Assert.True(source.loop && source.isPlaying);
        Assert.Equal(1.2f, source.pitch);
        // The pan level follows the last argument of SetAudioPlay2, 0 here.
        Assert.Equal(0, source.panLevel);

        sound.SetAudioPlay(5, false);   // out of range
        Assert.Equal("howl", source.clip.name);
        sound.Check_AudioPlay(1, true, false);
        Assert.False(source.isPlaying);
        sound.Check_AudioPlay(1, true, true);
        Assert.True(source.isPlaying);
        sound.Check_AudioPlay(0, false, true);
        Assert.Equal("bite", source.clip.name);

        source.enabled = false;
        sound.SetAudioPlay(1, true);
        Assert.Equal("bite", source.clip.name);
    }
}
