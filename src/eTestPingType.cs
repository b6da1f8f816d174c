/*
 * Two ping kinds: one for keep-alive and one for pause and resume.
 */
using UnityEngine;
public enum eTestPingType
{
	KeepAlive,
	Pause_Resume,
};
