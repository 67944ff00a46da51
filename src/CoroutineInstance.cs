/*
 * Holds a static reference to whichever instance last ran Awake.
 */
using UnityEngine;

public class CoroutineInstance : MonoBehaviour
{
    public static CoroutineInstance instance;

    void Awake()
    {
        instance = this;
    }
}
