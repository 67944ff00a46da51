using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits beside a sound effect's AudioSource and puts the clip of a given name on it. It also
/// mutes the music or the sound effects when the menus' audio toggles change.
/// </summary>
public class controllerAudio : MonoBehaviour
{
    public List<AudioClip> audioClips = new List<AudioClip>();

    void OnEnable()
    {
        controllerMenu.OnAudioChanged += audioChanged;
        // A source that comes alive after a toggle takes the setting that is off now.
        if (!controllerMenu.SFXOn)
        {
            audioChanged(false, controllerMenu.musicOn, false);
        }
    }

    // The music object may come alive after this one, so the music setting waits for Start.
    void Start()
    {
        if (!controllerMenu.musicOn)
        {
            audioChanged(true, false, controllerMenu.SFXOn);
        }
    }

    void OnDisable()
    {
        controllerMenu.OnAudioChanged -= audioChanged;
    }

    public void switchSFXSource(string audioSourceName)
    {
        foreach (AudioClip clip in audioClips)
        {
            if (clip.name == audioSourceName)
            {
                GetComponent<AudioSource>().clip = clip;
                return;
            }
        }
        Debug.LogError("no SFX clip named " + audioSourceName);
    }

    public void playSFXSource(string audioSourceName)
    {
        switchSFXSource(audioSourceName);
        GetComponent<AudioSource>().Play();
    }

    public void stopSFXSource()
    {
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Plays the named clip after delay seconds.
    /// </summary>
    public void callConcurrentFunction(float delay, string audioSourceName)
    {
        StartCoroutine(playAfterDelay(delay, audioSourceName));
    }

    IEnumerator playAfterDelay(float delay, string audioSourceName)
    {
        yield return new WaitForSeconds(delay);
        playSFXSource(audioSourceName);
    }

    // The music toggle mutes the "BackgroundSound" object, the SFX toggle this sound effect.
    void audioChanged(bool musicChanged, bool newMusicOn, bool newSFXOn)
    {
        if (musicChanged)
        {
            if (GameObject.Find("BackgroundSound") != null)
            {
                GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute = !newMusicOn;
            }
        }
        else
        {
            GetComponent<AudioSource>().mute = !newSFXOn;
        }
    }
}
