/*
 * Payload for a co-op rejection popup, whose setter leaves m_isfacebook unchanged.
 */
using UnityEngine;

public class MsgCoopRejectPopupData : MsgData
{
	public int m_Friend_UserKey;
	public string m_szID;
	public bool m_isfacebook;

	public void SetCoopRejectPopupMsg( int _Friend_UserKey, string _szID )
	{
		m_Friend_UserKey = _Friend_UserKey;
		m_szID = _szID;
	}
}
