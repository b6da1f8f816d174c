/*
 * Payload for a co-op finish popup holding a friend key, ID, coin and exp, with
 * SetCoopFinishPopupMsg leaving m_isfacebook untouched.
 */
using UnityEngine;

public class MsgCoopFinishPopupData : MsgData
{
	public int m_Friend_UserKey;
	public string m_szID;
	public int m_GetCoin;
	public int m_GetExp;
	public bool m_isfacebook;
	public void SetCoopFinishPopupMsg( int _Friend_UserKey, string _szID, int _GetCoin, int _GetExp )
	{
		m_Friend_UserKey = _Friend_UserKey;
		m_szID = _szID;
		m_GetCoin = _GetCoin;
		m_GetExp = _GetExp;
	}
}
