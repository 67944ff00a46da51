/*
 * Two-way choice between a SaveLoad source and an entered value.
 */
using UnityEngine;

public enum compareMethod
{
    SaveLoad,
    EnteredValue
}
