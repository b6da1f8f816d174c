/*
 * Reward message data: SetRewardMsg stores the type, value and inventory flag, and leaves
 * m_isfacebook untouched.
 */
using UnityEngine;

//	보상 관련 메시지
public class MsgRewardMsgData : MsgData
{
	public eRewardsType	m_RewardMsg_Type;
	public int			m_RewardMsg_Value;
	public bool			m_RewardMsg_Is_Receive_Inven;
	public bool			m_isfacebook;

	public MsgRewardMsgData() { }

	public void SetRewardMsg(eRewardsType _Type, int _Value, bool _Is_Receive_Inven)
	{
		m_RewardMsg_Type				= _Type;
		m_RewardMsg_Value				= _Value;
		m_RewardMsg_Is_Receive_Inven	= _Is_Receive_Inven;
	}
}
