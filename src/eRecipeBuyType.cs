/*
 * Two recipe purchase kinds: Normal is 0 and Candy is 1.
 */
using UnityEngine;
public enum eRecipeBuyType
{
	Normal,
	Candy,
};
