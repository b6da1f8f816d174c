using UnityEngine;

//	레시피 정보 관련 메시지
public class MsgReceipeInfoMsgData : MsgData
{
	/// <summary>
	/// The recipe data is stored by reference and read later in Process. Changes made to it before
	/// the popup shows will appear in the popup.
	/// </summary>
	public RecipeData		m_pRecipeData;
	public byte				m_Chef_ID;
	public byte				m_cook_Index;
	
	public MsgReceipeInfoMsgData() { }
	
	public void SetReceipeInfoMsg(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		m_pRecipeData	= _pRecipeData;
		m_Chef_ID		= _Chef_ID;
		m_cook_Index	= _cook_Index;
	}
}

//	보상 관련 메시지
public class MsgRewardMsgData : MsgData
{
	public eRewardsType	m_RewardMsg_Type;
	public int			m_RewardMsg_Value;
	public bool			m_RewardMsg_Is_Receive_Inven;
	/// <summary>
	/// This field is declared in this class. The m_isfacebook that MsgMgr sets through a
	/// MsgData-typed value is a different member, so this one is never set by the code shown.
	/// </summary>
	public bool			m_isfacebook;

	public MsgRewardMsgData() { }

	public void SetRewardMsg(eRewardsType _Type, int _Value, bool _Is_Receive_Inven)
	{
		m_RewardMsg_Type				= _Type;
		m_RewardMsg_Value				= _Value;
		m_RewardMsg_Is_Receive_Inven	= _Is_Receive_Inven;
	}
}

//	보상 관련 메시지
public class MsgRewardRosePopupData : MsgData
{
	public int			m_RoseCount;
	public int			m_Ranking;

	public MsgRewardRosePopupData() { }

	public void SetMsgRewardPopupMsg(int _Ranking, int _RoseCount)
	{
		// The parameter order (ranking, count) is the reverse of the field order. Check call sites
		// when editing.
		m_RoseCount				= _RoseCount;
		m_Ranking				= _Ranking;
	}
}
