/*
 * Under-button kinds are numbered 0 to 7, and Max is their count of eight.
 */
using UnityEngine;

public enum eUnderBt
{
    inven,
    candy,
    info,
    edit,
    sell,
    photo,
    scale,
    recipe, 
    Max,
};
