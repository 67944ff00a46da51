/*
 * Keeps a list of scene objects and plays a named clip on an object's SwfClipController. The
 * object can be chosen by its index in refs or by its name.
 */
using System.Collections.Generic;
using UnityEngine;
using AC;

public class reference : MonoBehaviour
{
    public List<GameObject> refs;

    /// <summary>
    /// A linear search in which the first match wins when names repeat. If none match, it logs an
    /// error and returns null.
    /// </summary>
    public GameObject Find(string objName)
    {
        foreach (GameObject ifind in refs)
        {
            if (ifind.name == objName)
            {
                return ifind;
            }
        }
        Debug.LogError("object with requested name is not in refs");
        return null;
    }

    public void playRefClip(int index, string clipName)
    {
        // index must lie within refs. The null check only covers slots that are present but empty.
        if (refs[index] != null && refs[index].GetComponent<FTRuntime.SwfClipController>() != null)
        {
            refs[index].GetComponent<FTRuntime.SwfClipController>().Play(clipName);
        }
        else
        {
            Debug.LogError("ether no ref at that index or no SwfClipController");
        }
    }
    public void playRefClip(string objName, string clipName)
    {
        // Find runs up to three times here, each time as a full search. A missing name logs Find's
        // error and then this one.
        if (Find(objName) != null && Find(objName).GetComponent<FTRuntime.SwfClipController>() != null)
        {
            Find(objName).GetComponent<FTRuntime.SwfClipController>().Play(clipName);
        }
        else
        {
            Debug.LogError("ether no ref at that index or no SwfClipController");
        }
    }
}
