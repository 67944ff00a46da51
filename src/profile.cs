/*
 * Serializable record of three named flags, a dead flag, six thumbStates and a list of liked
 * picture ids. All of them start at zero, false or empty.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class profile
{
    public bool kelly {get;set;}
    public bool misty {get;set;}
    public bool stacey {get;set;}

    /// <summary>
    /// Fixed at six entries, and the constructor sets each one to 0.
    /// </summary>
    public int[] thumbStates = new int[6];

    public bool dead {get;set;}

    public List<int> likedPics = new List<int>();

    public profile()
    {
        for (int i = 0; i < thumbStates.Length; i++)
        {
            thumbStates[i] = 0;
        }
        kelly = false;
        misty = false;
        stacey = false;
        dead = false;
    }


}
