/*
 * Two comparison choices for boolean conditions: equal or not equal.
 */
using UnityEngine;

public enum compareBoolCondition
{
    EqualTo,
    NotEqualTo
}
