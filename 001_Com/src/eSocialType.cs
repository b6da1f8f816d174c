using UnityEngine;

/// <summary>
/// Max follows the last real entry and equals the count of the four kinds.
/// </summary>
public enum eSocialType
{
    Decoration,
    Coop,
    Coop_Only_Buddy,
    MagicPouder,
    Max,
};
