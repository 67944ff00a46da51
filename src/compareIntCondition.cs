/*
 * Six comparison operators for integer conditions, from equality to greater-or-equal.
 */
using UnityEngine;

public enum compareIntCondition
{
    EqualTo,
    NotEqualTo,
    LessThan,
    LessThenEqual,
    MoreThan,
    MoreThanEqual,
}
