/*
 * On every scene load, multiplies a camera's orthographic size by 1.125 when its aspect ratio is
 * below 1.5, and by 1 otherwise. It uses Camera.main if KickStarter.kickStarter is null, else the
 * cameraOnStart camera of the scene's default player start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using AC;

public class initializeSceneView : MonoBehaviour
{
	
    // Update is called once per frame
    void Update()
    {
       
    }

    void OnEnable()
    {
        // Removed again in OnDisable, so a disabled component stops receiving scene-load calls.
        SceneManager.sceneLoaded += determineCameraScale;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= determineCameraScale;
    }

    void determineCameraScale(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Level Loaded");
		Debug.Log(scene.name);
        Debug.Log(mode);

		if (AC.KickStarter.kickStarter == null)
		{
			Debug.Log("kickstarter is null");
			float cameraScaleFactor=1f;
			// Example: 4:3 (about 1.33) falls to the last branch, turning size 5 into 5.625; 16:9
			// (about 1.78) keeps factor 1.
			if (Camera.main.aspect >= 1.7f)
			{
				cameraScaleFactor = 1f;
			}
			else if(Camera.main.aspect >= 1.6f)
			{
				cameraScaleFactor =1f;
			}
			else if(Camera.main.aspect >= 1.5f)
			{
				cameraScaleFactor =1f;
			}
			else 
			{
				cameraScaleFactor=1.125f;
			}
			Camera.main.orthographicSize = Camera.main.orthographicSize*cameraScaleFactor;
		}
		else
		{
			float cameraScaleFactor=1f;
			if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.7f)
			{
				cameraScaleFactor = 1f;
			}
			else if(KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.6f)
			{
				cameraScaleFactor =1f;
			}
			else if(KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.5f)
			{
				cameraScaleFactor =1f;
			}
			else 
			{
				cameraScaleFactor=1.125f;
			}
			// The size is scaled from its current value, not set to a fixed one.
			KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize = KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize*cameraScaleFactor;
		}
    }
}
