/*
 * Plays the game's audio through five AudioSources that Init adds to the GameMain object:
 * background music, short sounds, speech, CG voice and CG ambience. Each play method loads its
 * clip by name through ResourceLoadManager, from the audio bundle or, for the two CG channels,
 * from the speak bundle under a path. Init must run first: the play methods do nothing while their
 * source is null, but the Interrupt methods use the sources directly. Overlapping short sounds get
 * extra sources that Update destroys once silent, and SetVolume copies the option volumes onto the
 * sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : Singletone<AudioManager>
{
    private AudioClip m_BgmAudioClip;
    private AudioClip m_SoundAudioClip;
    private AudioClip m_SpeakAudioClip;
    private AudioClip m_CGAudioClip;
    private AudioClip m_CGEnvironmentAudioClip;


    private AudioSource Bgm_AudioSource;
    private AudioSource Sound_AudioSource;
    private AudioSource Speak_AudioSource;
    private AudioSource CG_AudioSource;
    private AudioSource CG_AudioEASource;
    /// <summary>
    /// Extra sources made by PlaySound while the main sound source is busy; Update destroys each
    /// one once it stops playing.
    /// </summary>
    private List<AudioSource> SoundSourceList = new List<AudioSource>();

    public void Init()
    {
        Bgm_AudioSource = GameMain.Instance.gameObject.AddComponent<AudioSource>();
        Sound_AudioSource = GameMain.Instance.gameObject.AddComponent<AudioSource>();
        Speak_AudioSource = GameMain.Instance.gameObject.AddComponent<AudioSource>();
        CG_AudioSource = GameMain.Instance.gameObject.AddComponent<AudioSource>();
        CG_AudioEASource = GameMain.Instance.gameObject.AddComponent<AudioSource>();
        // Applies the current option volumes at once, since newly added sources start at full
        // volume.
        SetVolume();
    }

    /// <summary>
    /// 播放BGM。
    /// </summary>
    /// <param name="SoundName"></param>
    public void PlayBGM(string SoundName)
    {
        if (Bgm_AudioSource != null)
        {
            m_BgmAudioClip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.AudioBundleName, SoundName);


            if (m_BgmAudioClip != null)
            {
                // A BGM with the same clip name is left running rather than restarted, e.g.
                // PlayBGM("title") twice plays once; InterruptBGMSound clears the clip, so after
                // it the same name starts again.
                if (Bgm_AudioSource.clip == null || (Bgm_AudioSource.clip != null && Bgm_AudioSource.clip.name != m_BgmAudioClip.name))
                {
                    Bgm_AudioSource.clip = m_BgmAudioClip;
                    Bgm_AudioSource.loop = true;
                    Bgm_AudioSource.Play();
                }
            }
        }
    }

    /// <summary>
    /// 播放Sound。
    /// </summary>
    /// <param name="SoundName"></param>
    public void PlaySound(string SoundName)
    {
        if (Sound_AudioSource != null)
        {
            // When the main sound source is still playing, the new sound goes to a fresh source so
            // both are heard; that source takes the current sound volume, but later SetVolume
            // calls do not reach it.
            if (Sound_AudioSource.isPlaying)
            {
                var temp = GameMain.Instance.gameObject.AddComponent<AudioSource>();


                temp.clip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.AudioBundleName, SoundName);
                temp.volume = Sound_AudioSource.volume;
                temp.Play();
                SoundSourceList.Add(temp);
                return;
            }

            m_SoundAudioClip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.AudioBundleName, SoundName);

            if (m_SoundAudioClip != null)
            {
                Sound_AudioSource.clip = m_SoundAudioClip;
                Sound_AudioSource.Play();
            }
        }
    }

    /// <summary>
    /// 播放说话音效音频。
    /// </summary>
    /// <param name="SoundName"></param>
    public void PlaySpeak(string SoundName, bool isloop)
    {
        if (Speak_AudioSource != null)
        {
            m_SpeakAudioClip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.AudioBundleName, SoundName);


            if (m_SpeakAudioClip != null)
            {
                // A same-named clip that is still playing does not restart, even when isloop
                // differs from before.
                if (!Speak_AudioSource.isPlaying || Speak_AudioSource.clip == null || (Speak_AudioSource.clip != null && Speak_AudioSource.clip.name != m_SpeakAudioClip.name))
                {
                    Speak_AudioSource.loop = isloop;
                    Speak_AudioSource.clip = m_SpeakAudioClip;
                    Speak_AudioSource.Play();
                }
            }
        }
    }

    public void PlayCGSound(string Path, string name, bool isLoop = false, bool IsPlayEA = false, bool isEAloop = true)
    {
        if (CG_AudioSource != null)
        {
            // The CG voice restarts on every call, even for the clip already playing, and its clip
            // is looked up by path and name in the speak bundle.
            m_CGAudioClip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.SpeakBundleName, Path, name);

            if (m_CGAudioClip != null)
            {
                CG_AudioSource.loop = isLoop;
                CG_AudioSource.clip = m_CGAudioClip;
                CG_AudioSource.Play();
                if (IsPlayEA)
                {
                    // Ambience is tried only after a voice clip loaded, and loops by default.
                    EASound(Path, name, isEAloop);
                }
            }
        }
    }

    public void EASound(string Path, string name, bool isloop = false)
    {
        if (CG_AudioEASource != null)
        {
            // The ambience clip shares the voice's path, with the name suffixed by
            // AudioType.EnvironmentAudio, e.g. name "A" looks up "A_EA".
            m_CGEnvironmentAudioClip = ResourceLoadManager.Instance.ResourceLoadAudio(ResourcePath.SpeakBundleName, Path, name + AudioType.EnvironmentAudio);


            if (m_CGEnvironmentAudioClip != null)
            {
                CG_AudioEASource.loop = isloop;
                CG_AudioEASource.clip = m_CGEnvironmentAudioClip;
                CG_AudioEASource.Play();
            }
            else
            {
                // With no ambience clip the source is stopped and emptied, so ambience from an
                // earlier CG does not carry on under the new voice.
                CG_AudioEASource.Stop();
                CG_AudioEASource.clip = null;
            }
        }
    }
    /// <summary>
    /// 终止CG语音。
    /// </summary>
    public void InterruptCGSound()
    {
        // Ambience is stopped too, also when it still plays after the voice has ended.
        if (CG_AudioSource.isPlaying || CG_AudioEASource.isPlaying)
        {
            CG_AudioSource.Stop();
            CG_AudioSource.clip = null;
            CG_AudioEASource.Stop();
            CG_AudioEASource.clip = null;
        }
    }

    /// <summary>
    /// 终止BGM。
    /// </summary>
    public void InterruptBGMSound()
    {
        if (Bgm_AudioSource.isPlaying)
        {
            Bgm_AudioSource.Stop();
            Bgm_AudioSource.clip = null;
        }
    }

    /// <summary>
    /// 终止说话音效音频。
    /// </summary>
    public void InterruptSpeakSound()
    {
        if (Speak_AudioSource.isPlaying)
        {
            // The clip is kept, but PlaySpeak still restarts it next time because the source is no
            // longer playing.
            Speak_AudioSource.Stop();
        }
    }


    public void SetVolume()
    {
        // The check covers three sources, but Init creates all five together, so the CG sources
        // exist whenever it passes; both CG channels follow the speech volume.
        if (Bgm_AudioSource != null && Sound_AudioSource != null && Speak_AudioSource != null)
        {
            Bgm_AudioSource.volume = OptionManager.Instance.CurrentOption.BGMPoint;
            Sound_AudioSource.volume = OptionManager.Instance.CurrentOption.SoundPoint;
            Speak_AudioSource.volume = OptionManager.Instance.CurrentOption.SpeakPoint;
            CG_AudioSource.volume = OptionManager.Instance.CurrentOption.SpeakPoint;
            CG_AudioEASource.volume = OptionManager.Instance.CurrentOption.SpeakPoint;
        }
    }

    public void Update()
    {
        if (SoundSourceList.Count > 0)
        {
            // Walks backwards, so RemoveAt shifts only entries already checked.
            for (int i = SoundSourceList.Count - 1; i >= 0; i--)
            {
                // A temporary source is removed once it stops, whether it finished or never
                // started because its clip did not load.
                if (!SoundSourceList[i].isPlaying)
                {
                    GameObject.Destroy(SoundSourceList[i]);
                    SoundSourceList.RemoveAt(i);
                }
            }
        }

    }
}
