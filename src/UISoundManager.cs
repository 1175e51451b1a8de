using UnityEngine;

/// <summary>
/// Plays one-shot and looping sound effects by clip name, at SoundManager's sound volume.
/// </summary>
public class UISoundManager : MonoBehaviour
{
    public static UISoundManager instance = null;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    /// <summary>
    /// Plays the clip on an object of its own. A one-shot sound removes itself when done; a looping
    /// one plays until the caller destroys it.
    /// </summary>
    public AudioSource Play(string name, bool loop = false)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = transform;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
        source.loop = loop;
        source.volume = SoundManager.Instance != null ? SoundManager.Instance.MainSoundVolume / 100f : 1f;
        source.Play();
        if (!loop)
            Destroy(go, source.clip != null ? source.clip.length : 0f);
        return source;
    }
}
