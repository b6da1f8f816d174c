/*
 * Three choices; a default-initialized value is _private, since it is 0.
 */
using UnityEngine;

public enum eSex
{
    _private,
    _male,
    _female,
};
