/*
 * Message payload carrying one table flag, set through SetBigChancePopupMsg.
 */
using UnityEngine;

public class MsgBigChancePopupData : MsgData
{
	public bool m_IsTable;

	public void SetBigChancePopupMsg( bool _IsTable )
	{
		m_IsTable = _IsTable;
	}
}
