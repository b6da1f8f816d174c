/*
 * Two server kinds: LoadBalancing is 0 and Game is 1.
 */
using UnityEngine;
public enum eSortOfServer
{
	LoadBalancing,
	Game,
};
