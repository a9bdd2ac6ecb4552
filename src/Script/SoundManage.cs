/*
 * Plays UI click effects, one-shot sound effects and background music through Unity audio sources,
 * using only static members. The sound and music on/off flags are read lazily from PlayerPrefs and
 * written back when they change. These flags decide the effective volume and whether music plays
 * or pauses. Most play and stop methods first find a usable AudioListener, cache it in mListener
 * and add one to a camera when none is active; they then play through the AudioSource on that
 * listener's object unless the caller passes its own source. Music sources are kept in a shared
 * list so that MusicSwitch, PauseMainMusic and PlayMainMusic can pause or resume them together.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class SoundManage
{
    /// <summary>
    /// Selects which UI clip PlaySoundUI(UISoundType) loads. UI_SOUND_TYPE_NULL has no branch of
    /// its own and falls to the default clip.
    /// </summary>
    public enum UISoundType
    {
        UI_SOUND_TYPE_NULL = 0,
        UI_SOUND_TYPE_BUTTON = 1,   //按钮
        UI_SOUND_TYPE_BACK = 2,     //返回按钮
        UI_SOUND_TYPE_TAB = 3,      //标签
        UI_SOUND_TYPE_COLSE = 4,    //关闭按钮
        UI_SOUND_TYPE_MAINBUTTON =5,
    }

    /// <summary>
    /// Holds no state; every member is static, so this instance is never needed to play audio.
    /// </summary>
    public SoundManage()
    {
    }

    /// <summary>
    /// Becomes true once soundOn has read PlayerPrefs or been assigned, so the stored preference is
    /// read at most once.
    /// </summary>
    private static bool _soundLoaded = false;
    private static bool _soundOn = true;
    private static bool _musicLoaded = false;
    private static bool _musicOn = true;
    /// <summary>
    /// Every AudioSource that PlayMusic has started or paused, so that music can later be paused or
    /// resumed all at once.
    /// </summary>
    private static List<AudioSource> mMusicSourceList = new List<AudioSource>();

    /// <summary>
    /// Returns the cached listener while it is active. Otherwise it takes the first active
    /// AudioListener in the scene. If the cache was null and none is active, it adds a new listener
    /// to Camera.main, or to any camera found. If the cache held an inactive listener and no active
    /// one exists, that inactive listener is returned unchanged.
    /// </summary>
    static AudioListener listener
    {
        get
        {
            if (mListener == null || !NGUITools.GetActive(mListener))
            {
                AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                if (listeners != null)
                {
                    for (int i = 0; i < listeners.Length; ++i)
                    {
                        if (NGUITools.GetActive(listeners[i]))
                        {
                            mListener = listeners[i];
                            break;
                        }
                    }
                }

                if (mListener == null)
                {
                    Camera cam = Camera.main;
                    if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                    if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                }
            }
            return mListener;
        }
    }

    static private AudioListener mListener;

    /// <summary>
    /// Defaults to on: a missing key reads as 1. Any nonzero stored value counts as on.
    /// </summary>
    static bool soundOn
    {
        get
        {
            if (!_soundLoaded)
            {
                _soundLoaded = true;
                int temp = PlayerPrefs.GetInt("IxteTro_Sound_Mute", 1);
                _soundOn = (temp == 0 ? false : true);
            }
            return _soundOn;
        }
        set
        {
            // Writes to PlayerPrefs only when the value actually changes, so repeated switches to
            // the same state do no disk work.
            if (_soundOn != value)
            {
                _soundLoaded = true;
                _soundOn = value;
                int temp = _soundOn ? 1 : 0;
                PlayerPrefs.SetInt("IxteTro_Sound_Mute", temp);
            }
        }
    }

    /// <summary>
    /// Same lazy-load and write-on-change pattern as soundOn, stored under its own key.
    /// </summary>
    static bool musicOn
    {
        get
        {
            if (!_musicLoaded)
            {
                _musicLoaded = true;
                int temp = PlayerPrefs.GetInt("IxteTro_Music_Mute", 1);
                _musicOn = (temp == 0 ? false : true);
            }
            return _musicOn;
        }
        set
        {
            if (_musicOn != value)
            {
                _musicOn = value;
                _musicLoaded = true;
                int temp = _musicOn ? 1 : 0;
                PlayerPrefs.SetInt("IxteTro_Music_Mute", temp);
            }
        }
    }

    /// <summary>
    /// Turns the sound flag into a multiplier of 0 or 1. A zero result later fails the 0.01 volume
    /// threshold, so muted effects are skipped rather than played silently.
    /// </summary>
    static float soundVolume
    {
        get
        {
            if (soundOn) return 1f;
            return 0f;
        }
    }

    /// <summary>
    /// Always 1, so music loudness comes only from the caller's volume; music muting is done by
    /// pausing instead.
    /// </summary>
    static float musicVolume
    {
        get
        {
            return 1f;
        }
    }

    public static bool GetMusicOn()
    {
        return musicOn;
    }

    public static bool GetSoundOn()
    {
        return soundOn;
    }

    /// <summary>
    /// Reading musicOn after the assignment returns b, so false pauses every tracked music source
    /// and true resumes them.
    /// </summary>
    public static void MusicSwitch(bool b)
    {
        musicOn = b;
        if (!musicOn)
        {
            PauseMainMusic();
        }
        else
        {
            PlayMainMusic();
        }
    }

    /// <summary>
    /// Only changes the flag. Clips that are already playing continue; later PlaySound and
    /// PlayAudioSource calls are skipped while the flag is off.
    /// </summary>
    public static void SoundSwitch(bool b)
    {
        soundOn = b;
    }

    /// <summary>
    /// Loads the clip for the given type, plays it as a one-shot and hands the loaded object to
    /// DestroyRes along with the clip's length in seconds. When sound is off, PlaySound returns
    /// null and that null is returned here.
    /// </summary>
    public static AudioSource PlaySoundUI(UISoundType type)
    {
        UnityEngine.Object obj = null;

        if (type == UISoundType.UI_SOUND_TYPE_BACK)
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Back", ".mp3", typeof(AudioClip), true);
        }
        else if (type == UISoundType.UI_SOUND_TYPE_BUTTON)
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Mouse2", ".mp3", typeof(AudioClip), true);
        }
        else if (type == UISoundType.UI_SOUND_TYPE_COLSE)
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Close", ".mp3", typeof(AudioClip), true);
        }
        //按下主菜单按钮的音效，默认
        else if (type == UISoundType.UI_SOUND_TYPE_MAINBUTTON)
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Mouse1", ".mp3", typeof(AudioClip), true);
        }
        else if (type == UISoundType.UI_SOUND_TYPE_TAB)
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Tab", ".mp3", typeof(AudioClip), true);
        }
        else
        {
            //默认播放按钮的音效
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Mouse1", ".mp3", typeof(AudioClip), true);
        }

        // A failed load yields null, and nothing is played.
        if (obj != null)
        {
            AudioClip clip = (AudioClip)obj;
            AudioSource source = PlaySound(clip);
            PGResouceManage.Instance.DestroyRes(obj, clip.length);
            return source;
        }
        return null;
    }

    /// <summary>
    /// Chooses the clip by sprite name: red-arrow sprites get the back sound, close sprites get the
    /// close sound, and anything else, including the default empty name, gets the button sound.
    /// </summary>
    public static AudioSource PlaySoundUI(string spriteName = "")
    {
        UnityEngine.Object obj = null;

        if (spriteName == "btn_arrow_red_normal" || spriteName == "btn_arrow_red_pressed")
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Back", ".mp3", typeof(AudioClip), true);
        }
        else if (spriteName == "btn_close_normal" || spriteName == "btn_close_pressed")
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Close", ".mp3", typeof(AudioClip), true);
        }
        //默认按钮音效
        else
        {
            obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/M_Com_Mouse2", ".mp3", typeof(AudioClip), true);
        }

        if (obj != null)
        {
            AudioClip clip = (AudioClip)obj;
            AudioSource source = PlaySound(clip);
            PGResouceManage.Instance.DestroyRes(obj, clip.length);
            return source;
        }
        return null;
    }

    /// <summary>
    /// Wrappers that fill in full volume and normal pitch.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip)
    {
        return PlaySound(clip, 1f, 1f);
    }

    public static AudioSource PlaySound(AudioClip clip, float volume)
    {
        return PlaySound(clip, volume, 1f);
    }

    /// <summary>
    /// Scales the requested volume by soundVolume. For example, 0.5 with sound on stays 0.5 and
    /// plays, while with sound off it becomes 0 and returns null. The clip is played with
    /// PlayOneShot on the listener object's single AudioSource, so overlapping effects can share
    /// that source.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        volume *= soundVolume;

        if (clip != null && volume > 0.01f)
        {
            // Same listener discovery as the listener property, repeated inline here.
            if (mListener == null || !NGUITools.GetActive(mListener))
            {
                AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                if (listeners != null)
                {
                    for (int i = 0; i < listeners.Length; ++i)
                    {
                        if (NGUITools.GetActive(listeners[i]))
                        {
                            mListener = listeners[i];
                            break;
                        }
                    }
                }

                if (mListener == null)
                {
                    Camera cam = Camera.main;
                    if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                    if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                }
            }

            // The listener must be enabled and active in the hierarchy. An inactive listener kept
            // in the cache fails this check, and the method returns null.
            if (mListener != null && mListener.enabled && mListener.gameObject.activeInHierarchy)
            {
                AudioSource source = mListener.audio;

                // The first call creates the shared source and sets linear rolloff. Later calls
                // reuse it, and the rolloff mode is not set again.
                if (source == null)
                {
                    source = mListener.gameObject.AddComponent<AudioSource>();
                    source.rolloffMode = AudioRolloffMode.Linear;
                }

                // Pitch is set on the shared source itself, so it stays in effect for later sounds
                // played through that source.
                source.pitch = pitch;
                source.PlayOneShot(clip, volume);

                return source;
            }
        }

        return null;
    }

    public static void PlaySound(AudioSource source, AudioClip clip, float volume = 1f)
    {
        PlaySound(source, clip, volume, 1f);
    }

    /// <summary>
    /// Plays on a source supplied by the caller. The listener lookup here only decides whether
    /// anything plays; the clip does not go through the listener's own source.
    /// </summary>
    public static void PlaySound(AudioSource source, AudioClip clip, float volume, float pitch)
    {
        volume *= soundVolume;

        if (clip != null && volume > 0.01f && source != null)
        {
            if (mListener == null || !NGUITools.GetActive(mListener))
            {
                AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                if (listeners != null)
                {
                    for (int i = 0; i < listeners.Length; ++i)
                    {
                        if (NGUITools.GetActive(listeners[i]))
                        {
                            mListener = listeners[i];
                            break;
                        }
                    }
                }

                if (mListener == null)
                {
                    Camera cam = Camera.main;
                    if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                    if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                }
            }

            if (mListener != null && mListener.enabled && mListener.gameObject.activeInHierarchy)
            {
                source.pitch = pitch;
                source.PlayOneShot(clip, volume);
            }
        }
    }

    /// <summary>
    /// Stops the listener object's AudioSource, which ends one-shot effects on it. PlayMusic
    /// without a source argument also uses that AudioSource, so it stops that music too. Sources
    /// passed in by callers are not affected.
    /// </summary>
    public static void StopAllSound()
    {
        if (mListener == null || !NGUITools.GetActive(mListener))
        {
            AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

            if (listeners != null)
            {
                for (int i = 0; i < listeners.Length; ++i)
                {
                    if (NGUITools.GetActive(listeners[i]))
                    {
                        mListener = listeners[i];
                        break;
                    }
                }
            }

            if (mListener == null)
            {
                Camera cam = Camera.main;
                if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
            }
        }

        if (mListener != null && mListener.enabled && mListener.gameObject.activeInHierarchy)
        {
            AudioSource source = mListener.audio;

            if (source == null)
            {
                source = mListener.gameObject.AddComponent<AudioSource>();
                source.rolloffMode = AudioRolloffMode.Linear;
            }

            source.Stop();
        }
    }

    /// <summary>
    /// Replaces the clip on the listener object's source, which is the same source that effects
    /// use. The music starts when music is on and is left paused when it is off. Either way the
    /// source is recorded once in mMusicSourceList, so a later MusicSwitch can resume it.
    /// </summary>
    public static AudioSource PlayMusic(AudioClip clip, float volume, float pitch, bool loop)
    {
        volume *= musicVolume;

        if (clip != null && volume > 0.01f)
        {
            if (mListener == null || !NGUITools.GetActive(mListener))
            {
                AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                if (listeners != null)
                {
                    for (int i = 0; i < listeners.Length; ++i)
                    {
                        if (NGUITools.GetActive(listeners[i]))
                        {
                            mListener = listeners[i];
                            break;
                        }
                    }
                }

                if (mListener == null)
                {
                    Camera cam = Camera.main;
                    if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                    if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                }
            }
            if (mListener != null && mListener.enabled && mListener.gameObject.activeInHierarchy)
            {
                AudioSource source = mListener.audio;

                if (source == null)
                {
                    source = mListener.gameObject.AddComponent<AudioSource>();
                    source.rolloffMode = AudioRolloffMode.Linear;
                }

                // Stops the previous clip before assigning the new one, so the old track does not
                // carry over.
                if (source.isPlaying)
                {
                    source.Stop();
                }
                source.clip = clip;

                source.loop = loop;
                source.volume = volume;

                if (musicOn)
                {
                    source.Play();
                }
                else
                {
                    source.Pause();
                }

                if (!mMusicSourceList.Contains(source)) mMusicSourceList.Add(source);
                return source;
            }
        }

        return null;
    }

    /// <summary>
    /// Works on a source supplied by the caller and needs no listener. Before recording the source,
    /// it drops entries whose Unity objects have been destroyed, because they compare equal to
    /// null.
    /// </summary>
    public static AudioSource PlayMusic(AudioSource source, AudioClip clip, float volume, float pitch, bool loop)
    {
        volume *= musicVolume;

        if (clip != null && volume > 0.01f && source)
        {
            if (source.isPlaying)
            {
                source.Stop();
            }
            source.clip = clip;

            source.loop = loop;
            source.volume = volume;

            if (musicOn)
            {
                source.Play();
            }
            else
            {
                source.Pause();
            }

            // Destroyed entries are gathered first and removed afterwards, because removing from
            // the list while iterating over it with foreach would throw.
            List<AudioSource> nullList = new List<AudioSource>();
            foreach (var v in mMusicSourceList)
            {
                if (v == null)
                {
                    nullList.Add(v);
                }
            }
            foreach (var v in nullList)
            {
                mMusicSourceList.Remove(v);
            }
            nullList.Clear();
            // Appended without a Contains check, unlike the overload above.
            mMusicSourceList.Add(source);

            return source;
        }
        return null;
    }

    /// <summary>
    /// Reading the listener property may add an AudioListener to a camera. Pausing happens only
    /// when some listener exists, and then it pauses every tracked source that has not been
    /// destroyed.
    /// </summary>
    public static void PauseMainMusic()
    {
        AudioListener l = listener;

        if (l != null)
        {
            foreach (var v in mMusicSourceList)
            {
                if (v != null)
                {
                    v.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Checks musicOn for each source, so calling this while music is off pauses the sources
    /// instead of starting them.
    /// </summary>
    public static void PlayMainMusic()
    {
        AudioListener l = listener;

        if (l != null)
        {
            foreach (var v in mMusicSourceList)
            {
                if (v != null)
                {
                    if (musicOn)
                    {
                        v.Play();
                    }
                    else
                    {
                        v.Pause();
                    }
                }

            }
        }
    }

    /// <summary>
    /// Starts a source the caller owns, but only when sound is on and the source is not already
    /// playing; a source that is already playing is not restarted.
    /// </summary>
    public static void PlayAudioSource(AudioSource audioSource)
    {
        if (audioSource != null)
        {
            if (soundOn)
            {
                if (!audioSource.isPlaying)
                {
                    audioSource.Play();
                }
            }
        }
    }

    /// <summary>
    /// Pauses a playing source whatever the sound flag says. A source that is null or already
    /// stopped is left as it is.
    /// </summary>
    public static void PauseAudioSource(AudioSource audioSource)
    {
        if (audioSource != null)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Pause();
            }
        }
    }
}
