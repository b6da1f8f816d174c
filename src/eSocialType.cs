using UnityEngine;

/// <summary>
/// Max follows the last real entry and equals the count of the four kinds.
/// </summary>
public enum eSocialType
{
    None = -1,	// BuildingData's value before the item is read
    Decoration,
    Coop,
    Coop_Only_Buddy,
    MagicPouder,
    Max,
};
