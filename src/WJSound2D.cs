// The framework's 2D sound player: effects and background music by clip name (loaded with
// Resources.Load<AudioClip>(audioClipPathPrefix + name)) on the AudioSources of one object kept
// across scenes, made on first use and made again if it was destroyed. Mute is kept in
// PlayerPrefs; while muted every source is muted.
using System.Collections.Generic;
using UnityEngine;

public static class WJSound2D
{
    /// <summary>
    /// Bookkeeping for one started effect. PauseEffect sets paused, which lets FindEffect keep a
    /// paused effect alive even though its source no longer reports isPlaying.
    /// </summary>
    public class PlayingEffectInfo
    {
        public int id;
        public string clipName;
        internal AudioSource source;
        internal bool paused;
    }

    public static string audioClipPathPrefix = string.Empty;

    /// <summary>
    /// The object that holds all sources. Holder makes it; if it was destroyed, Unity's null check
    /// holds and Holder forgets every effect and the music, so no entry points at a dead source.
    /// </summary>
    private static GameObject sHolder;
    private static AudioSource sMusic;
    private static string sMusicName;
    /// <summary>
    /// Entries whose clip has ended are not removed when it ends. FindEffect drops them the next
    /// time it looks at them.
    /// </summary>
    private static readonly Dictionary<int, PlayingEffectInfo> sEffects = new Dictionary<int, PlayingEffectInfo>();
    /// <summary>
    /// Ids count up from 1, so they never collide with the -1 that PlayEffect returns for a missing
    /// clip.
    /// </summary>
    private static int sLastId;

    public static bool Mute
    {
        get
        {
            return PlayerPrefs.GetInt("WJSound2D.Mute", 0) == 1;
        }
        // The new value applies at once to every source on the holder, music included, and is
        // stored so later PlayEffect and PlayBackgroundMusic calls pick it up.
        set
        {
            PlayerPrefs.SetInt("WJSound2D.Mute", value ? 1 : 0);
            PlayerPrefs.Save();
            if (sHolder != null)
            {
                foreach (AudioSource source in sHolder.GetComponents<AudioSource>())
                {
                    source.mute = value;
                }
            }
        }
    }

    // Plays a clip on a free source after delay seconds; returns its id, or -1 without a clip.
    public static int PlayEffect(string name, bool loop, float volume, float delay)
    {
        // The clip is loaded before a source is taken, so a missing clip creates neither a holder
        // nor a source.
        AudioClip clip = LoadClip(name);
        if (clip == null)
        {
            return -1;
        }
        AudioSource source = FreeSource();
        source.clip = clip;
        source.loop = loop;
        source.volume = volume;
        source.mute = Mute;
        source.PlayDelayed(delay);
        PlayingEffectInfo info = new PlayingEffectInfo();
        info.id = ++sLastId;
        info.clipName = name;
        info.source = source;
        sEffects[info.id] = info;
        return info.id;
    }

    public static void PlayEffectOneShot(string name, float volume)
    {
        PlayEffect(name, false, volume, 0f);
    }

    // Loops the clip as the music; the music already playing goes on.
    public static void PlayBackgroundMusic(string name, float volume)
    {
        Holder();
        if (sMusic == null)
        {
            sMusic = sHolder.AddComponent<AudioSource>();
        }
        // Volume is set even when the same music keeps playing. Calling again with only a new
        // volume changes loudness without restarting the clip.
        sMusic.volume = volume;
        if (sMusicName == name && sMusic.isPlaying)
        {
            return;
        }
        AudioClip clip = LoadClip(name);
        if (clip == null)
        {
            return;
        }
        sMusicName = name;
        sMusic.clip = clip;
        sMusic.loop = true;
        sMusic.mute = Mute;
        sMusic.Play();
    }

    public static PlayingEffectInfo FindEffect(int id)
    {
        PlayingEffectInfo info;
        // An entry is live only while its source exists and is playing or paused; otherwise it is
        // removed here. After a one-shot ends, its id reads as not playing and StopEffect on it
        // does nothing.
        if (sEffects.TryGetValue(id, out info) && info.source != null && (info.paused || info.source.isPlaying))
        {
            return info;
        }
        sEffects.Remove(id);
        return null;
    }

    public static bool IsPlaying(int id)
    {
        PlayingEffectInfo info = FindEffect(id);
        // A paused effect is found but counts as not playing.
        return info != null && !info.paused;
    }

    public static void StopEffect(int id)
    {
        PlayingEffectInfo info = FindEffect(id);
        if (info != null)
        {
            info.source.Stop();
            sEffects.Remove(id);
        }
    }

    // Stops every effect; the music goes on.
    public static void StopAllEffect()
    {
        // The music source is never in sEffects, so it keeps playing.
        foreach (PlayingEffectInfo info in sEffects.Values)
        {
            if (info.source != null)
            {
                info.source.Stop();
            }
        }
        sEffects.Clear();
    }

    public static void PauseEffect(int id)
    {
        PlayingEffectInfo info = FindEffect(id);
        if (info != null)
        {
            info.source.Pause();
            info.paused = true;
        }
    }

    public static void ResumeEffect(int id)
    {
        PlayingEffectInfo info = FindEffect(id);
        // Only a paused effect is resumed; a playing one is left as it is.
        if (info != null && info.paused)
        {
            info.source.UnPause();
            info.paused = false;
        }
    }

    private static AudioClip LoadClip(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>(audioClipPathPrefix + name);
        if (clip == null)
        {
            Debug.LogWarning("no audio clip: " + audioClipPathPrefix + name);
        }
        return clip;
    }

    private static void Holder()
    {
        if (sHolder == null)
        {
            sHolder = new GameObject("WJSound2D");
            Object.DontDestroyOnLoad(sHolder);
            sEffects.Clear();
            sMusic = null;
            sMusicName = null;
        }
    }

    // A source that no live effect holds, else a new one.
    private static AudioSource FreeSource()
    {
        Holder();
        HashSet<AudioSource> used = new HashSet<AudioSource>();
        // The keys are copied because FindEffect may remove entries during the walk. Each ended
        // effect frees its source, so sources get reused: with two effects of which one has
        // finished, that one's source is returned.
        foreach (int id in new List<int>(sEffects.Keys))
        {
            PlayingEffectInfo info = FindEffect(id);
            if (info != null)
            {
                used.Add(info.source);
            }
        }
        foreach (AudioSource source in sHolder.GetComponents<AudioSource>())
        {
            // sMusic is skipped so an effect never takes over the music's source.
            if (source != sMusic && !used.Contains(source))
            {
                return source;
            }
        }
        return sHolder.AddComponent<AudioSource>();
    }
}
