/*
 * Plays cutscenes on an overlay's Animator and returns each one's length so callers can wait for
 * it. Start builds a hidden full-screen grey layer under the object named Canvas. The string
 * overload shows that layer behind the cutscene, and a coroutine hides it again once the matching
 * clip's length has passed. Clip lengths are found by matching animation clip names to parameter
 * names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cutsceneStateMachine : MonoBehaviour
{
    public GameObject cutsceneOverlay;

    string cutsceneName;
    float returningWaitTime;

    Canvas tempCanvas;
    GameObject greyOut;

    RawImage tempRawImage;
    Texture2D tempTexture2D;
    AspectRatioFitter tempAspectRatioFitter;

    // Start is called before the first frame update
    void Start()
    {
        greyOut = new GameObject("greyOut");

        tempCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        greyOut.transform.SetParent(tempCanvas.transform);

        tempRawImage = greyOut.AddComponent<RawImage>();
        tempAspectRatioFitter = greyOut.AddComponent<AspectRatioFitter>();
        tempAspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;

        // A 2x2 texture with every pixel dark grey at 80% alpha. EnvelopeParent makes the image
        // cover the whole canvas.
        tempTexture2D = new Texture2D(2, 2, TextureFormat.RGBA4444, false);
        tempTexture2D.SetPixel(0, 0, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(1, 0, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(0, 1, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(1, 1, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.Apply();

        tempRawImage.texture = tempTexture2D;
        tempRawImage.SetNativeSize();

        greyOut.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public float playCutscene(int parameterIndex)
    {
        //Start Cutscene
        cutsceneOverlay.GetComponent<Animator>().SetTrigger(cutsceneOverlay.GetComponent<Animator>().parameters[parameterIndex].name);

        // The last sibling slot is drawn in front of the others.
        cutsceneOverlay.transform.SetAsLastSibling();

        //Find length
        AnimationClip[] clips = cutsceneOverlay.GetComponent<Animator>().runtimeAnimatorController.animationClips;

        // Uses the length of the clip named like the parameter. With no match, the value from the
        // previous call is returned.
        foreach (AnimationClip ac in clips)
        {
            
            if (ac.name.Equals(cutsceneOverlay.GetComponent<Animator>().parameters[parameterIndex].name))
            {
                returningWaitTime = ac.length;
            }
        }

        return returningWaitTime;
    }

    public float playCutscene(string parameterName)
    {
        // These three cutscenes turn toggleAspectRatio off on the overlay's initializeMainMenu;
        // all others turn it on.
        if (parameterName == "Rewind" || parameterName == "Play" || parameterName == "BadTrack")
        {
            cutsceneOverlay.GetComponent<initializeMainMenu>().toggleAspectRatio = false;
        }
        else
        {
            cutsceneOverlay.GetComponent<initializeMainMenu>().toggleAspectRatio = true;
        }

        // Grey overlay and cutscene are both moved to the front slot; the cutscene goes last,
        // ending up in front of the grey overlay.
        greyOut.transform.SetAsLastSibling();

        // The trigger is select_ plus the name, while the clip is looked up by the bare name.
        cutsceneOverlay.GetComponent<Animator>().SetTrigger("select_" + parameterName);
        cutsceneOverlay.transform.SetAsLastSibling();

        greyOut.SetActive(true);

        // If no clip matches, the length is 0 and the grey layer is hidden after a zero-second
        // wait.
        returningWaitTime = clipLength(parameterName);

        StartCoroutine(deactivateGreyOverlay(returningWaitTime));

        return returningWaitTime;
    }

    public IEnumerator deactivateGreyOverlay(float delay)
    {
        yield return new WaitForSeconds(delay);

        greyOut.SetActive(false);
    }

    public float clipLength(string parameterName)
    {
        AnimationClip[] clips = cutsceneOverlay.GetComponent<Animator>().runtimeAnimatorController.animationClips;

        foreach (AnimationClip ac in clips)
        {
            // The first clip with exactly this name wins.
            if (ac.name.Equals(parameterName))
            {
                return ac.length;
            }
        }

        return 0;
    }
}
