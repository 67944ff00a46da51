/*
 * An enumeration with a single member, adTrigger.
 */
using UnityEngine;

public enum visitor2AdTriggers
{
    adTrigger
}
