/*
 * Plays music, effects, speech and CG voices through the AudioManager singleton and inspects the
 * AudioSources on the GameMain object by clip name. Playing returns the first source currently
 * playing a named clip, or null, so a null result means that clip is silent. Player.Frame and
 * Run("wait") advance time so short clips can end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    private static AudioManager Audio => Singletone<AudioManager>.Instance;

    /// <summary>
    /// This list is rebuilt on each read, so counts reflect sources added or removed since the last
    /// call.
    /// </summary>
    private static List<AudioSource> Sources => GameMain.Instance.gameObject.components.OfType<AudioSource>().ToList();

    private static AudioSource Playing(string clipName) => Sources.FirstOrDefault(source => source.isPlaying && source.clip.name == clipName);

    [Fact]
    public void MusicEffectsAndSpeechPlayAtTheVolumesOfTheOptions()
    {
        PlayerPrefs.SetFloat("BGMPoint", 0.2f);
        PlayerPrefs.SetFloat("SoundPoint", 0.3f);
        StartGame();
        Audio.PlayBGM(AudioType.BGM + AudioType.PageBGM);
        Audio.PlaySound(AudioType.HitBox);
        Audio.PlaySpeak(DataToObject<Talk_Data>.GetDataForID(1).Sound, false);

        // Music plays at BGMPoint 0.2, effects at SoundPoint 0.3, and speech at the default
        // SpeakPoint of 0.5.
        Assert.Equal(0.2f, Playing("BGM_title").volume);
        Assert.Equal(0.3f, Playing("zhuangqiang2").volume);
        Assert.Equal(0.5f, Playing("talk1").volume);
        // After 1.2 seconds the effect and the speech have ended while the music still plays.
        Run("wait 1.2");
        Assert.NotNull(Playing("BGM_title"));
        Assert.Null(Playing("zhuangqiang2"));
        Assert.Null(Playing("talk1"));
        Audio.InterruptBGMSound();
        Assert.Null(Playing("BGM_title"));
    }

    [Fact]
    public void EffectsWhileTheSourceIsBusyPlayOnExtraSourcesThatUpdateRemovesOnceTheyEnd()
    {
        StartGame();
        Audio.PlaySound(AudioType.UpButton);
        Audio.PlaySound(AudioType.BoxMove);
        Audio.PlaySound(AudioType.BoxMove);
        // Each of the two BoxMove sounds plays on an extra source, so the five base sources become
        // seven.
        Assert.Equal(7, Sources.Count);
        Assert.Equal(2, Sources.Count(source => source.isPlaying && source.clip.name == "moca"));

        // Frames run until nothing plays, and by then the extra sources have been removed, back to
        // five.
        do
        {
            Player.Frame();
        }
        while (Sources.Any(source => source.isPlaying));
        Assert.Equal(5, Sources.Count);
    }

    [Fact]
    public void TheSameMusicNameDoesNotRestartAndTheSameSpeechOnlyOnceItHasStopped()
    {
        StartGame();
        Audio.PlayBGM("BGM_title");
        Audio.PlaySpeak("talk1", false);
        Playing("BGM_title").Stop();
        // The same music name is not restarted even though its source was stopped.
        Audio.PlayBGM("BGM_title");
        // The same speech is ignored while it still plays, so the source keeps loop false.
        Audio.PlaySpeak("talk1", true);
        Assert.Null(Playing("BGM_title"));
        Assert.False(Playing("talk1").loop);
        Audio.InterruptSpeakSound();
        Assert.Null(Playing("talk1"));
        // Once interrupted, the same speech plays again.
        Audio.PlaySpeak("talk1", false);
        Assert.NotNull(Playing("talk1"));

        Audio.PlayBGM("BGM_Stage13");
        Audio.PlaySpeak("talk2", false);
        Assert.NotNull(Playing("BGM_Stage13"));
        Assert.NotNull(Playing("talk2"));
    }

    [Fact]
    public void ACgVoicePlaysItsAmbienceAndAVoiceWithoutOneStopsIt()
    {
        StartGame();
        CGAnimation_Data cg = DataToObject<CGAnimation_Data>.GetDataForID(1);
        // The CG voice starts together with an ambience clip named with _EA, which loops.
        Audio.PlayCGSound(cg.CGName, cg.CG_Sound_CY, false, true);
        Assert.NotNull(Playing("cg1_voice_cy"));
        Assert.True(Playing("cg1_voice_cy_EA").loop);
        // The voice ends within 1.2 seconds, but the ambience keeps playing until
        // InterruptCGSound.
        Run("wait 1.2");
        Assert.Null(Playing("cg1_voice_cy"));
        Audio.InterruptCGSound();
        Assert.Null(Playing("cg1_voice_cy_EA"));

        // The YT voice plays with no CY ambience.
        Audio.PlayCGSound(cg.CGName, cg.CG_Sound_YT, false, true);
        Assert.NotNull(Playing("cg1_voice_yt"));
        Assert.Null(Playing("cg1_voice_cy_EA"));

        Audio.PlayCGSound(cg.CGName, cg.CG_Sound_LT, false, true);
        Audio.InterruptCGSound();
        // InterruptCGSound leaves no source playing.
        Assert.DoesNotContain(Sources, source => source.isPlaying);
    }
}
