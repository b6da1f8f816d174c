/*
 * Reads a store's basic info: coop and mepa object counts against their maxima, heart counts and
 * the coop refill time. When m_byFriendFlag is 1, the counts only decide whether that friend still
 * accepts mepa and coop requests, and the friend list is refreshed to show it. Otherwise, at the
 * player's own house, the coop manager and the received heart count are initialised from the
 * answer. In either case that is not a friend answer, the game state moves to Opening.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변]
//// 가게 기본정보
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_STORE_BASE : PACKET 
{
	public byte			m_AnsCode;
	
	public int			m_Move_UserKey;
	public byte			m_byFriendFlag;

	/// <summary>
	/// This holder is filled entirely by the constructor and read only by Process.
	/// </summary>
	CStoreBase			m_Info = new CStoreBase();



	public PK_MC_LOAD_STORE_BASE(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out m_AnsCode);
		base.GetData(out m_Move_UserKey);
		base.GetData(out m_byFriendFlag);

		base.GetData(out m_Info.m_sMaxTotalCoopCount);
		base.GetData(out m_Info.m_sCurTotalCoopCount);

		base.GetData(out m_Info.m_sMaxCoopObjectCount);
		base.GetData(out m_Info.m_sCurCoopObjectCount);
		
		base.GetData(out m_Info.m_sMaxMePaObjectCount);
		base.GetData(out m_Info.m_sCurMePaObjectCount);

		base.GetData(out m_Info.m_byInsertHeartCount);
		base.GetData(out m_Info.m_byReceiveHeartCount);
		base.GetData(out m_Info.m_byMaxHeartCount);
		base.GetData(out m_Info.m_i64CoopReFillTime);
	

		base.Release_ANS();
	}

	public override void Process()
	{		
		NetworkCheckingMgr.SetReceveInfo(ptcl);
		
		if(Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
								"\n m_Move_UserKey: " + m_Move_UserKey  + 
								"\n byFriendFlag: " + m_byFriendFlag  + 

								"\n TotalCoopCount:      (" + m_Info.m_sCurTotalCoopCount +" / " + m_Info.m_sMaxTotalCoopCount + ")" +
								"\n CoopObjectCount  :  (" + m_Info.m_sCurCoopObjectCount +" / " + m_Info.m_sMaxCoopObjectCount + ")" +
								
								
								"\n MePaObjectCount : (" + m_Info.m_sCurMePaObjectCount +" / " + m_Info.m_sMaxMePaObjectCount + ")" +

								"\n m_Info.m_byInsertHeartCount=" + m_Info.m_byInsertHeartCount +
								"\n m_Info.m_byReceiveHeartCount=" + m_Info.m_byReceiveHeartCount +
								"\n m_Info.m_byMaxHeartCount=" + m_Info.m_byMaxHeartCount +
								"\n m_Info.m_i64CoopReFillTime=" + m_Info.m_i64CoopReFillTime);
		}
	
		
		if (m_AnsCode == (byte)eAnsCode.Success)
		{

			// 친구 가게 정보인 경우
			if( m_byFriendFlag == 1 )
			{
				// A full store is marked not able. Example: current 5 and max 5 gives false, while
				// current 4 and max 5 gives true. The coop check below uses the same rule.
				if( m_Info.m_sCurMePaObjectCount >= m_Info.m_sMaxMePaObjectCount )
				{
					Global.SetMepaAble_Friend(m_Move_UserKey,false);
				}
				else
				{
					Global.SetMepaAble_Friend(m_Move_UserKey,true);
				}

				if( m_Info.m_sCurCoopObjectCount >= m_Info.m_sMaxCoopObjectCount )
				{
					Global.SetCoopAble_Friend(m_Move_UserKey,false);
				}
				else
				{					
					Global.SetCoopAble_Friend(m_Move_UserKey,true);
				}

				UiMain.Refresh( eUI.FriendList ); // 미파오 가능여부 표시를 위해 프렌드 리스트 새로고침
			}
			else
			{
				// Coop totals and hearts are applied only at the player's own house, but a
				// non-friend answer still moves to Opening.
				if( Global.Get_IsMyHouse() == true)
				{
					CoMgr.initialize(m_Info.m_sCurTotalCoopCount, m_Info.m_sMaxTotalCoopCount, m_Info.m_i64CoopReFillTime);
					Global.m_MyInfo.ReceiveHeartCount = m_Info.m_byReceiveHeartCount;
				}
				GameStateMgr.SetState( eGameState.Opening );
			}
		}
		else
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
		}		
	}
}
