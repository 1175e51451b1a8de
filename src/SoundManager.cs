using System.Collections;
using UnityEngine;

/// <summary>
/// Background music and the sound volumes (0 to 100), kept across scenes. The switches in the
/// options (GameConfig) decide at start whether sound and music are on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance = null;

    /// <summary>Sounds of the menus (clicks, success, failure).</summary>
    public SoundSet uiSounds;

    /// <summary>Volumes to go back to when sound or music is switched on again.</summary>
    public int OldMainSoundVolume = 100;

    public int OldMainMusicVolume = 100;

    /// <summary>Volume of sound effects; a sound takes it when it starts.</summary>
    public int MainSoundVolume;

    private int m_MainMusicVolume;

    private AudioSource m_Music;

    private string m_MusicName;

    public int MainMusicVolume
    {
        get { return m_MainMusicVolume; }
        set
        {
            m_MainMusicVolume = value;
            if (m_Music != null)
                m_Music.volume = value / 100f;
        }
    }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        // The music plays on a child: sounds played on this object (uiSounds) get a player of their own.
        GameObject music = new GameObject("Music");
        music.transform.parent = transform;
        m_Music = music.AddComponent<AudioSource>();
        MainSoundVolume = GameConfig.GetConfigInt(GameConfig.KEY_SoundOnOff) == 0 ? OldMainSoundVolume : 0;
        MainMusicVolume = GameConfig.GetConfigInt(GameConfig.KEY_MusicOnOff) == 0 ? OldMainMusicVolume : 0;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>Plays the music clip name, fading it in over fadeTime seconds; the music already playing goes on.</summary>
    public void PlayMusic(string name, bool loop, float fadeTime)
    {
        if (name == m_MusicName && m_Music.isPlaying)
            return;
        StopAllCoroutines();
        m_MusicName = name;
        m_Music.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
        m_Music.loop = loop;
        m_Music.Play();
        StartCoroutine(fadeIn(fadeTime));
    }

    public void StopMusic()
    {
        StopAllCoroutines();
        m_Music.Stop();
        m_MusicName = null;
    }

    private IEnumerator fadeIn(float fadeTime)
    {
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            m_Music.volume = MainMusicVolume / 100f * t / fadeTime;
            yield return null;
        }
        m_Music.volume = MainMusicVolume / 100f;
    }
}
