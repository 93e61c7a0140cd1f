/*
 * Plays clips through AudioSource components added to one scene object, keeping one source per
 * file name in a dictionary so repeated plays reuse it. A lazily created singleton finds that
 * object on first use. PlaySound loads the clip, creates and caches the source, then sets loop and
 * volume; looping sources are treated as music and the others as one-shot sounds. The volume and
 * enable settings feed UpdateMusic and UpdateSound, which walk the cache and adjust each source
 * according to its loop flag. Destory drops the cache and the singleton, so the next GetSingel
 * call builds a fresh instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager {
    /// <summary>
    /// Cache keyed by the name passed to PlaySound. The loop flag on each cached source decides
    /// whether the music or the sound settings apply to it.
    /// </summary>
    private Dictionary<string, AudioSource> m_mapAudioSource;
    /// <summary>
    /// Host object that receives every added AudioSource. It stays null if GameMainObj was not
    /// found; CreateAudioSource then returns null and nothing plays.
    /// </summary>
    private GameObject m_objAudio;
    private string m_strPath = "Audio/";

    private float m_fMusicVal = 1.0f;
    private float m_fSoundVal = 1.0f;

    private bool m_bEnableMusic = true;
    private bool m_bEnableSound = true;

    /// <summary>
    /// Setting the music volume reapplies it at once to every cached looping source through
    /// UpdateMusic.
    /// </summary>
    public float itfMusicVal
    {
        get { return m_fMusicVal; }
        set
        {
            m_fMusicVal = value;
            UpdateMusic();
        }
    }

    public float itfSoundVal
    {
        get { return m_fSoundVal; }
        set
        {
            m_fSoundVal = value;
            UpdateMusic();
        }
    }

    /// <summary>
    /// Turning music off sets looping sources to volume 0 rather than stopping them. Turning it
    /// back on restores their volume while playback continues.
    /// </summary>
    public bool itfEnableMusic
    {
        get { return m_bEnableMusic; }
        set
        {
            m_bEnableMusic = value;
            UpdateMusic();
        }
    }

    public bool itfEnableSound
    {
        get { return m_bEnableSound; }
        set
        {
            m_bEnableSound = value;
            UpdateMusic();
        }
    }

    private static AudioManager g_Mgr = null;

    /// <summary>
    /// Creates the instance and runs InitData on the first call. Later calls return the same object
    /// until Destory clears the static reference.
    /// </summary>
    public static AudioManager GetSingel()
    {
        if (g_Mgr == null)
        {
            g_Mgr = new AudioManager();
            g_Mgr.InitData();
        }
        return g_Mgr;
    }

    /// <summary>
    /// Lets callers check whether the instance exists without creating it, which GetSingel would
    /// do.
    /// </summary>
    public static bool IsExits()
    {
        return (g_Mgr != null);
    }

    private AudioManager()
    {
    }

    private void InitData()
    {
        // Looked up by name only once, so the object must exist in the scene when the singleton is
        // first requested.
        GameObject obj = GameObject.Find("GameMainObj");
        if (obj != null)
        {
            m_objAudio = obj;
        }

        if(m_mapAudioSource == null)
        {
            m_mapAudioSource = new Dictionary<string,AudioSource>();
        }

        LoadPlayerPrefs();

        m_fMusicVal = 1.0f;
    }

    private void LoadPlayerPrefs()
    {
    }

    private void SavePlayerPrefs()
    {
    }

    /// <summary>
    /// Touches only looping sources. With music disabled each one gets volume 0; otherwise it gets
    /// m_fMusicVal, for example 0.5 after itfMusicVal is set to 0.5.
    /// </summary>
    public void UpdateMusic()
    {
        if (m_mapAudioSource != null)
        {
            foreach (KeyValuePair<string, AudioSource> kv in m_mapAudioSource)
            {
                if (kv.Value.loop == true)
                {
                    if (m_bEnableMusic == false)
                    {
                        kv.Value.volume = 0.0f;
                    }
                    else
                    {
                        kv.Value.volume = m_fMusicVal;
                    }
                }
            }
        }

        SavePlayerPrefs();
    }

    /// <summary>
    /// Applies pitch only to non-looping sources already in the cache. Sources created later start
    /// at pitch 1.
    /// </summary>
    public void SetPith(float fVal)
    {
        if (m_mapAudioSource != null)
        {
            foreach (KeyValuePair<string, AudioSource> kv in m_mapAudioSource)
            {
                if (kv.Value.loop == false)
                {
                    kv.Value.pitch = fVal;
                }
            }
        }
    }

    /// <summary>
    /// Unlike UpdateMusic, disabling sound here stops non-looping sources instead of muting them,
    /// and enabling sound later does not restart them.
    /// </summary>
    public void UpdateSound()
    {
        if (m_mapAudioSource != null)
        {
            foreach (KeyValuePair<string, AudioSource> kv in m_mapAudioSource)
            {
                if (kv.Value.loop == false)
                {
                    if (m_bEnableSound == false)
                    {
                        kv.Value.Stop();
                    }
                    else
                    {
                        kv.Value.volume = m_fSoundVal;
                    }
                }
            }
        }
    }

    private AudioClip CreateAudioClip(string strFileName)
    {
        if (string.IsNullOrEmpty(strFileName) == false)
        {
            AudioClip audioClip = ResourceManager.LoadResources<AudioClip>(ResourceManager.STR_PATH_AUDIO, strFileName);
            if (audioClip != null)
            {
                return audioClip;
            }
        }
        return null;
    }

    private AudioSource CreateAudioSource(string strFileName)
    {
        if (string.IsNullOrEmpty(strFileName) == false && m_objAudio != null)
        {
            AudioClip audioClip = CreateAudioClip(strFileName);
            if (audioClip != null)
            {
                // Each new file adds another AudioSource to the same host object. A pan level of 0
                // makes it play as 2D sound.
                AudioSource audioSource = m_objAudio.AddComponent(typeof(AudioSource)) as AudioSource;
                if (audioSource != null)
                {
                    audioSource.clip = audioClip;
                    audioSource.pitch = 1.0f;
                    audioSource.panLevel = 0.0f;
                    return audioSource;
                }
            }
        }
        return null;
    }

    private AudioSource GetAudioSource(string strFileName)
    {
        if(m_mapAudioSource != null)
        {
            AudioSource source = null;
            if (m_mapAudioSource.TryGetValue(strFileName, out source))
            {
                return source;
            }
        }
        return null;
    }

    public void PlaySound(eAudioID eID, bool bLoop)
    {
        PlaySound( eID.ToString(), bLoop );
    }

    public void PlaySound(string strFileName, bool bLoop)
    {
        if (string.IsNullOrEmpty(strFileName) == false)
        {
            // Disabled sound blocks only one-shot plays. Looping requests still go through and are
            // muted below if music is off.
            if (m_bEnableSound == false && bLoop == false)
            {
                return;
            }

            AudioSource audioSource = null;

            if(IsSoundExits(strFileName) == false)
            {
                audioSource = CreateAudioSource(strFileName);
                if (audioSource == null)
                    return;
                // The source is cached only after it is created successfully, so a missing clip is
                // tried again on the next call.
                m_mapAudioSource.Add(strFileName, audioSource);
            }
            else
            {
                audioSource = GetAudioSource(strFileName);
            }

            if (audioSource != null)
            {
                // The update and stop methods later use this loop flag to tell music from sound,
                // so replaying a file with a different bLoop moves it between the two groups.
                audioSource.loop = bLoop;

                if (bLoop)
                {
                    if (m_bEnableMusic == false)
                    {
                        audioSource.volume = 0.0f;
                    }
                    else
                    {
                        audioSource.volume = m_fMusicVal;
                    }
                }
                else
                {
                    audioSource.volume = m_fSoundVal;
                }

                // Calling Play on a source that is already playing restarts it from the beginning.
                audioSource.Play();
            }
        }
    }

    public void StopAllSound()
    {
        if(m_mapAudioSource != null)
        {
            foreach(KeyValuePair<string,AudioSource> kv in m_mapAudioSource)
            {
                kv.Value.Stop();
            }
        }
    }

    public void StopAllLoopSound()
    {
        if(m_mapAudioSource != null)
        {
            foreach(KeyValuePair<string,AudioSource> kv in m_mapAudioSource)
            {
                if(kv.Value.loop == true)
                {
                    kv.Value.Stop();
                }
            }
        }
    }

    public void StopSound(string strFileName)
    {
        if (m_mapAudioSource != null)
        {
            foreach (KeyValuePair<string, AudioSource> kv in m_mapAudioSource)
            {
                // Matches on the loaded clip's name rather than on the dictionary key, and stops
                // only the first match.
                if (kv.Value.clip.name == strFileName)
                {
                    kv.Value.Stop();
                    return;
                }
            }
        }
    }

    public bool IsSoundExits(string strFileName)
    {
        if(m_mapAudioSource != null)
        {
            return m_mapAudioSource.ContainsKey(strFileName);
        }
        return false;
    }

    public void Clear()
    {
        foreach (KeyValuePair<string, AudioSource> kv in m_mapAudioSource)
        {
            // Destroys the AudioSource components but not the host object, then empties the cache.
            GameObject.DestroyImmediate(kv.Value);
        }

        m_mapAudioSource.Clear(); 
    }

    public void Destory()
    {
        if(m_mapAudioSource != null)
        {
            // Stops every source before dropping the cache; the components themselves stay on the
            // host object.
            SavePlayerPrefs();

            StopAllSound();

            m_mapAudioSource.Clear();
            m_mapAudioSource = null;
        }
        // Clearing the static reference lets the next GetSingel call build a new instance and run
        // InitData again.
        g_Mgr = null;
    }
}
