using UnityEngine;

/// <summary>
/// Holds the director's cut unlock that savePersistant saves and loads.
/// </summary>
public class controllerDirectorsCut : MonoBehaviour
{
    public static bool unlockedDC = false;
}
