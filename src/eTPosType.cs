/*
 * Three positions; a default-initialized value is start.
 */
using UnityEngine;

public enum eTPosType
{
	start,                //0
    center,                //1
	end                //2
}
