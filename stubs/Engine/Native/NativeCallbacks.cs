// Stand-in for the way native plugins answer Unity: an answer reaches the game on a later frame (UnitySendMessage), never inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class NativeCallbacks : MonoBehaviour
{
	static NativeCallbacks m_Instance;
	readonly Queue<Action> m_Answers = new Queue<Action>();

	/// <summary>
	/// Runs _answer at the next frame, on the frame loop like every other script.
	/// </summary>
	public static void Post(Action _answer)
	{
		if (!m_Instance)
		{
			GameObject go = new GameObject("NativeCallbacks");
			DontDestroyOnLoad(go);
			m_Instance = go.AddComponent<NativeCallbacks>();
		}
		m_Instance.m_Answers.Enqueue(_answer);
	}

	void Update()
	{
		// Answers posted while these run wait for the next frame.
		int count = m_Answers.Count;
		while (count-- > 0)
		{
			m_Answers.Dequeue()();
		}
	}
}
