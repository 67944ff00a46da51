/*
 * Builds a full-screen image under a UI canvas and fades the screen by animating that image's
 * alpha in coroutines, with fadeStatus true once the screen is fully covered and fadeTransition
 * true while a fade runs. The constructor must run first, because it creates the static object,
 * texture and colour that every other member uses. Constructing a second instance replaces those
 * statics. initializeFade then attaches the image to a canvas, and fadeOut and fadeIn need that
 * Image component. sceneSwitchFade chains a fade-out, a save of the destination scene and a scene
 * load, while the static FadeCamera fades the AC main camera instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AC;
using UnityEngine.SceneManagement;

public class Utilities
{
    static GameObject fadeOutGO;
    static Texture2D fadeOutTexture;
    static Color fadeOutColor;

    public bool fadeStatus;
    public bool fadeTransition;









    public Utilities()
    {
        fadeOutGO = new GameObject("fade");
        // A 1x1 opaque black texture, passed to the camera in FadeCamera's fade-out branch.
        fadeOutTexture = new Texture2D(1,1, TextureFormat.RGBA4444, false);
        fadeOutTexture.SetPixel(0,0, new Color(0,0,0,1));
        fadeOutTexture.Apply();
        // Starts fully transparent black. Later code changes only the alpha, so the overlay stays
        // black.
        fadeOutColor = new Color(0,0,0,0);
        fadeStatus = false;
        fadeTransition = false;

        // sceneSwitchFade starts fadeOut through CoroutineInstance.instance.
        fadeOutGO.AddComponent<CoroutineInstance>();
    }

    public static void FadeCamera(FadeType fadeType, AC.MainCamera mainCam, float _time, bool forceCompleteTransition = true)
    {
        if (mainCam == null) return;

        bool isInstant = false;
        // Only an exact zero counts as instant, and only the fade-in branch uses it. A fade-out
        // passes _time unchanged.
        if (_time == 0)
        {
            isInstant = true;
        }

        mainCam.StopCrossfade();
        if (fadeType == FadeType.fadeIn)
        {
            if (isInstant) mainCam.FadeIn(0f, true);
            else mainCam.FadeIn(_time, forceCompleteTransition);
        }
        else
        {
            // Uses the static black texture, so a Utilities instance must have been constructed
            // before this is called.
            mainCam.FadeOut(_time, fadeOutTexture, forceCompleteTransition);
        }
    }

    public void initializeFade(GameObject inputCanvas, bool fadeOut = true)
    {
        fadeOutGO.transform.SetParent(inputCanvas.transform);
        // The last sibling is drawn in front of the others.
        fadeOutGO.transform.SetAsLastSibling();
        // The rect is sized to the canvas, and EnvelopeParent keeps the image covering the parent
        // at any aspect ratio.
        RectTransform currentRect = fadeOutGO.AddComponent<RectTransform>();
        currentRect.sizeDelta = inputCanvas.GetComponent<RectTransform>().sizeDelta;
        AspectRatioFitter currentARF = fadeOutGO.AddComponent<AspectRatioFitter>();
        currentARF.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;
        Image currentImage = fadeOutGO.AddComponent<Image>();
        currentImage.preserveAspect = true;
        // true prepares for a fade-out by starting transparent, and false starts opaque for a
        // fade-in. fadeStatus is set to match the chosen alpha.
        if (fadeOut == true)
        {
            fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, 0);
            fadeStatus = false;
        }
        else
        {
            fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, 1);
            fadeStatus = true;
        }
        currentImage.color = fadeOutColor;
    }

    public IEnumerator sceneSwitchFade(int dest, float fadeTime = 1.5f)
    {
        CoroutineInstance.instance.StartCoroutine(fadeOut(fadeTime));

        // Waits until fadeStatus becomes true, which fadeOut does only after it finishes.
        yield return new WaitWhile(() => fadeStatus == false);

        // savedGames must already hold slot 0, for example after StartNewGame. The destination is
        // saved before build index 1 loads, so that scene can read it back.
        SaveLoad.savedGames[0].destinationSceneIndex = dest;
        Debug.Log("destinationSceneIndex custum action is " + SaveLoad.savedGames[0].destinationSceneIndex);
        SaveLoad.Save();
    
        SceneManager.LoadScene(1, LoadSceneMode.Single);
    }

    public IEnumerator fadeOut(float fadeDuration)
    {
        if (fadeOutColor.a >= 1)
        {
            Debug.Log("Already faded out.");
        }
        else
        {
            Debug.Log("before fadeOut yield return null");
            yield return null;
            fadeTransition = true;
            float t = 0;
            // t grows by deltaTime divided by fadeDuration each frame. With 1.5 s at 60 fps, that
            // is about 0.011 per frame, or roughly 90 frames. The alpha is set before t grows, so
            // its last value stays below 1, and the lines after the loop snap it to exactly 1.
            while(t < 1)
            {
                fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, Mathf.Lerp(0, 1, t));
                fadeOutGO.GetComponent<Image>().color = fadeOutColor;
                yield return null;
                t += Time.deltaTime / fadeDuration;
            }
            fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, 1);
            fadeOutGO.GetComponent<Image>().color = fadeOutColor;
            fadeTransition = false;
            fadeStatus = true;
        }
    }

    public IEnumerator fadeIn(float fadeDuration)
    {
        if (fadeOutColor.a <= 0)
        {
            Debug.Log("Already faded out.");
        }
        else
        {
            Debug.Log("before fadeIn yield return null");
            yield return null;
            fadeTransition = true;
            float t = 0;
            // Same timing as fadeOut, with the alpha running from 1 down towards 0, then snapped
            // to exactly 0 after the loop.
            while(t < 1)
            {
                fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, Mathf.Lerp(1, 0, t));
                fadeOutGO.GetComponent<Image>().color = fadeOutColor;
                yield return null;
                t += Time.deltaTime / fadeDuration;
            }
            fadeOutColor = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, 0);
            fadeOutGO.GetComponent<Image>().color = fadeOutColor;
            fadeTransition = false;
            fadeStatus = false;
        }
    }

    /// <summary>
    /// Lifts the overlay back above any siblings added to the canvas after initializeFade.
    /// </summary>
    public void fadeToFront()
    {
        fadeOutGO.transform.SetAsLastSibling();
    }

    
}
