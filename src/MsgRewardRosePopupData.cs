/*
 * Rose reward popup data; SetMsgRewardPopupMsg takes ranking before rose count, opposite the field
 * order.
 */
using UnityEngine;

//	보상 관련 메시지
public class MsgRewardRosePopupData : MsgData
{
	public int			m_RoseCount;
	public int			m_Ranking;

	public MsgRewardRosePopupData() { }

	public void SetMsgRewardPopupMsg(int _Ranking, int _RoseCount)
	{
		m_RoseCount				= _RoseCount;
		m_Ranking				= _Ranking;
	}
}
