using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sounds of one agent, skill or menu, each tagged with the moment it belongs to ("Attack",
/// "Impact", "Move", "Intro", "Death", ...). Play picks one of the sounds of a moment at random.
/// </summary>
public class SoundSet : MonoBehaviour
{
    [System.Serializable]
    public class Sound
    {
        public string type;
        public AudioClip clip;
    }

    public List<Sound> sounds = new List<Sound>();

    /// <summary>
    /// Plays on pObj's own sound player (added when it has none), at the sound volume; a moment
    /// without sounds plays nothing.
    /// </summary>
    public void Play(string pType, GameObject pObj)
    {
        List<AudioClip> clips = new List<AudioClip>();
        foreach (Sound sound in sounds)
        {
            if (sound.type == pType && sound.clip != null)
            {
                clips.Add(sound.clip);
            }
        }
        if (clips.Count == 0 || pObj == null)
        {
            return;
        }
        AudioSource source = pObj.GetComponent<AudioSource>();
        if (source == null)
        {
            source = pObj.AddComponent<AudioSource>();
        }
        source.clip = clips[Random.Range(0, clips.Count)];
        source.loop = false;
        source.volume = SoundManager.Instance != null ? SoundManager.Instance.MainSoundVolume / 100f : 1f;
        source.Play();
    }
}
