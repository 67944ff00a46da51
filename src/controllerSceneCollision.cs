/*
 * When the player enters this trigger, it stores destinationMarkerIndex in global integer variable
 * 0, starts a fade-out on the AC main camera, and loads destinationSceneIndex in single mode. The
 * fade settings are fixed fields: a 1 s fade-out with forceCompleteTransition set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AC;

public class controllerSceneCollision : MonoBehaviour
{
    public int destinationSceneIndex;
    public int destinationMarkerIndex;
    Char _char;

    public GameObject filmPanelStateMachine;

    bool isInstant;
    Texture2D tempTexture;
    bool setTexture;
    float fadeSpeed = 1f;
    FadeType fadeType = FadeType.fadeOut;
    bool forceCompleteTransition = true;

    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider hitObject)
    {
        _char = KickStarter.player;
        if (hitObject.gameObject == _char.gameObject)
        {
            // Written before the scene load.
            GlobalVariables.SetIntegerValue(0, destinationMarkerIndex);

            MainCamera mainCamera = KickStarter.mainCamera;
            // The camera fade is only started here; the scene load on the next line follows in the
            // same call.
            FadeCamera(mainCamera, fadeSpeed);

            SceneManager.LoadScene(destinationSceneIndex, LoadSceneMode.Single);
        }
    }

    void FadeCamera(MainCamera mainCam, float _time)
    {
        if (mainCam == null) return;

        mainCam.StopCrossfade();
        if (fadeType == FadeType.fadeIn)
        {
            if (isInstant) mainCam.FadeIn(0f, true);
            else mainCam.FadeIn(_time, forceCompleteTransition);
        }
        else
        {
            Texture2D tex = tempTexture;
            // When setTexture is false, FadeOut receives a null texture rather than tempTexture.
            if (!setTexture) tex = null;

            float thisTime = _time;
            // isInstant forces a zero-length fade whatever _time is.
            if (isInstant) thisTime = 0f;

            mainCam.FadeOut(thisTime, tex, forceCompleteTransition);
        }
    }
}
