/*
 * A plain data holder for montage settings. Every numeric field starts at -1.
 */
using UnityEngine;

public class montage 
{
    public string montageImages;
    public int xTile = -1;
    public int yTile = -1;
    public int xDimension = -1;
    public int yDimension = -1;
    public float sPOT = -1f;
    public int whiteSpace = -1;
}
