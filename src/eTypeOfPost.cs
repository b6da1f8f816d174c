/*
 * Three post kinds: a level-up, a top-100 rose ranking, or a screenshot.
 */
using UnityEngine;

public enum eTypeOfPost
{
    Level_Up,
    RoseRanking_Top100,
    ScreenShot
}
