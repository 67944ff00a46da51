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
