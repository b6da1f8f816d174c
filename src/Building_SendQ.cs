/*
 * Queues packets and resends the front one every frame until Remove dequeues it; the queue exists
 * only after Start runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Building_SendQ : MonoBehaviour 
{
	protected Queue<PACKET> m_q;

	void Start () 
	{
		m_q = new Queue<PACKET>();
	}
	
	void Update () 
	{	
		if(m_q.Count <=0 ) return;
		PACKET pPkt = m_q.Peek();
		pPkt.Send();
	}

	public void Add(ref PACKET _p) 
	{
		m_q.Enqueue(_p);
	}

	public void Remove() 
	{
		m_q.Dequeue();
	}

	public void Clear() 
	{
		m_q.Clear();
	}
}
