/*
 * Pairs a seat's scene object with the guest in it; both start null.
 */
using UnityEngine;

public class Chair {

	public GameObject m_GO;
	public Guest m_Guest;
	public Chair()
	{
		m_Guest = null;
		m_GO = null;
	}
}
