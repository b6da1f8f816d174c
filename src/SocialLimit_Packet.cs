/*
 * Handles four replies that drive friend bonus boxes and the special social-limit quest. Gift
 * replies set coin and candy totals and remove a box from BonusBoxMgr; list replies add boxes and,
 * in the player's own house, reinitialize and reload HGMgr. Quest replies either hand four quest
 * slots to Social_Constant_QuestMgr and start it, or pick a random friend and request a quest.
 * These results are checked against the literal 1 rather than eAnsCode.
 */
using UnityEngine;

//포탈 가져가기 패킷
public class PK_MC_GET_SOCIAL_FRIEND_GIFT : PACKET { 
	public byte byResult;
	public int iFriendKey;
	public string strNick;
	public int iGetCoin;
	public int iGetCandy;
	public int iTotalCoin;
	public int iTotalCandy;

	public PK_MC_GET_SOCIAL_FRIEND_GIFT(ref PACKET data )
	{
		Initialize_ANS( ref data );
		GetData(out byResult);
		GetData(out iFriendKey);
		GetData(out strNick,13);
		GetData(out iGetCoin);
		GetData(out iGetCandy);
		GetData(out iTotalCoin);
		GetData(out iTotalCandy);
		Release_ANS();
	}
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)byResult
			          +"\n iFriendKey="	   + iFriendKey
			          +"\n strNick="	  + strNick
			          +"\n iGetCoin="	  + iGetCoin
			          +"\n iGetCandy="	  + iGetCandy
			          +"\n iTotalCoin="	  + iTotalCoin
			          +"\n iTotalCandy=" + iTotalCandy
			          );
		}

		// Only result 1 counts as success; iFriendKey names the box opened.
		if(byResult != 1) return;

		// The server totals replace the local values rather than being added to them.
		Global.m_MyInfo.SetCoin(iTotalCoin);
		Global.m_MyInfo.SetCandy(iTotalCandy);
		// The reward goes in as coin when iGetCoin is positive, otherwise as candy; iGetCoin 0 and
		// iGetCandy 3 give (iFriendKey, false, 3).
		BonusBoxMgr.Remove(iFriendKey, iGetCoin > 0, iGetCoin > 0 ? iGetCoin : iGetCandy);

	}
}

//포탈 리스트 불러오기 패킷
public class PK_MC_LOAD_SOCIAL_FRIEND_GIFT : PACKET
{ 
	public byte byResult;
	public byte byCount;
	/// <summary>
	/// Ten entries are read for each array, one array after another, and byCount decides how many
	/// Process uses.
	/// </summary>
	public int[] iSocialFriendKey = new int[10];
	public int[] iFriendKey = new int[10];
	public int[] iQuestID = new int[10];
	
	public PK_MC_LOAD_SOCIAL_FRIEND_GIFT( ref PACKET data )
	{
		Initialize_ANS( ref data );
		GetData(out byResult);
		GetData(out byCount);
		for(int i=0; i<10; ++i)
		{
			GetData(out iSocialFriendKey[i]);
		}
		for(int i=0; i<10; ++i)
		{
			GetData(out iFriendKey[i]);
		}
		for(int i=0; i<10; ++i)
		{
			GetData(out iQuestID[i]);
		}
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)byResult
			          +"\n byCount="	    + byCount
			          );
			string strVal = pakectName + "------------------- \n";
			// The log dumps all ten slots, including those beyond byCount.
			for (int i=0; i<10; ++i)
			{
				strVal += i + "] iSocialFriendKey="	   + iSocialFriendKey[i]
					+ ", iFriendKey="	   + iFriendKey[i]
					+ ",iQuestID="     + iQuestID[i]
					+ "\n";
			}
			Util.Log(strVal);
		}
		
		if(byResult != 1) return;
		
		
		// byCount is used as the index bound here, so it must not exceed 10, the array length.
		for (int i=0; i<byCount; ++i)
		{
			BonusBoxMgr.Add(iSocialFriendKey[i], iFriendKey[i], iQuestID[i]);
		}
		
		// Boxes are added either way; HGMgr is reinitialized and loaded only when
		// Global.Get_IsMyHouse is true.
		if(Global.Get_IsMyHouse())
		{
			HGMgr.Initialize();
			HGMgr.Send_Load(1);
		}
	}
}

//스페셜 퀘스트 얻어오기
public class PK_MC_GET_NEW_SOCIAL_QUEST : PACKET
{
	public byte byResult;
	/// <summary>
	/// Filled by a single GetData call in the constructor and read only in Process.
	/// </summary>
	CSocial_LimitQuest cIngQuest;
	
	public PK_MC_GET_NEW_SOCIAL_QUEST( ref PACKET data )
	{
		Initialize_ANS( ref data );
		GetData(out byResult);
		GetData(out cIngQuest);
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)byResult );
		}
		
		if(byResult == 1)
		{		    	
			if(Util.IsLoging)
			{
				Util.Log("m_iFriendKey : " + cIngQuest.m_iFriendKey);	
				Util.Log("m_bySex : " + cIngQuest.m_bySex);
				Util.Log("m_i64Quest_ActionTime : " + cIngQuest.m_i64Quest_ActionTime);
				Util.Log("m_i64Quest_EndTime : " + cIngQuest.m_i64Quest_EndTime);
				Util.Log("m_i64Quest_NextTime : " + cIngQuest.m_i64Quest_NextTime);
			}
			
			Global.m_FriendPictureURLMgr.Add(cIngQuest.m_iFriendKey , cIngQuest.m_byPictureFlag , 0);
			
			if(Util.IsLoging)
			{
				// The quest holds four slots; this loop and the SetQuestID calls below both index
				// arrays up to position 3.
				for(byte i=0; i<4; ++i)
				{
					Util.Log("m_iIngQuestID["+ i +"] = " + cIngQuest.m_iIngQuestID[i] + " / cIngQuest.m_byQuestState : " + cIngQuest.m_byQuestState[i] + " / cIngQuest.m_sIngCount : " + cIngQuest.m_sIngCount[i]);
				}
			}	  
			
			// A nonzero state in slot 0 leaves the quest manager untouched, although the friend's
			// picture flags were already registered above.
			byte iFriendSocialQuestNum = cIngQuest.m_byQuestState[0];
			
			if(iFriendSocialQuestNum != 0)	return;
			
			
			//기타 요소들 캐릭터에게 설정하기
			Social_Constant_QuestMgr.SetQuestID(0, cIngQuest.m_iIngQuestID[0], cIngQuest.m_byQuestState[0], cIngQuest.m_sIngCount[0]);
			Social_Constant_QuestMgr.SetQuestID(1, cIngQuest.m_iIngQuestID[1], cIngQuest.m_byQuestState[1], cIngQuest.m_sIngCount[1]);
			Social_Constant_QuestMgr.SetQuestID(2, cIngQuest.m_iIngQuestID[2], cIngQuest.m_byQuestState[2], cIngQuest.m_sIngCount[2]);
			Social_Constant_QuestMgr.SetQuestID(3, cIngQuest.m_iIngQuestID[3], cIngQuest.m_byQuestState[3], cIngQuest.m_sIngCount[3]);
			
			// The state is switched to StartMgr_State only after all four slots are set, and
			// before MakeChar is called.
			Social_Constant_QuestMgr.m_MgrState = Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.StartMgr_State;
			Social_Constant_QuestMgr.MakeChar();
		}
		else
		{
			string strErr = csvLoader.m_string_common.GetName(70000010) ;
			string strTemp = string.Format(strErr , ptcl,byResult);
			MsgBox.Popup(strTemp);
		}
	}
}

//스페셜 특정 친구 불러오기
public class PK_MC_LOAD_SOCIAL_FRIEND : PACKET {
	public byte byResult;
	public byte byCount;
	public int[] iFriendKey;
	public byte[] bySex;
	
	public PK_MC_LOAD_SOCIAL_FRIEND( ref PACKET data )
	{
		Initialize_ANS( ref data );
		// Three keys and then three sex values are always read, whatever byCount says.
		iFriendKey = new int[3];
		bySex = new byte[3];
		GetData(out byResult);
		GetData(out byCount);
		GetData(out iFriendKey[0]);
		GetData(out iFriendKey[1]);
		GetData(out iFriendKey[2]);
		GetData(out bySex[0]);
		GetData(out bySex[1]);
		GetData(out bySex[2]);
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)byResult
			          +" \n byCount : "    + byCount
			          +" \n iFriendKey[0] : "    + iFriendKey[0]
			          +" \n iFriendKey[1] : "    + iFriendKey[1]
			          +" \n iFriendKey[2] : "    + iFriendKey[2]
			          +" \n bySex[0] : "    + bySex[0]
			          +" \n bySex[1] : "    + bySex[1]
			          +" \n bySex[2] : "    + bySex[2]
			          );
		}
		
		if(byResult == 1)
		{
			int GetSocialFriendKeyIndex = 0;
			
			if(Util.IsLoging)
			{
				Util.Log("byCount: " + byCount);
			}
			
			// A count of 0 is the only successful case that does not request a quest.
			if(byCount == 0)
			{
				// 소셜리밋 퀘스트 진행되어서는 안되는것으로... 값을 임의로 설정하여 줘서....
				// 리밋 퀘스트가 진행되지 않도록 설정해준다...
				Global.m_MyInfo.SocialQuestKey = -2;
				Social_Constant_QuestMgr.m_MgrState = Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.NotOperatorMgr_State;
			}
			else
			{
				//받아온 상태에서 캐릭터 세팅 변경
				Social_Constant_QuestMgr.m_MgrState = Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.SettingMgr_State;
				
				// Random.Range with int arguments excludes its upper bound, so byCount 2 picks
				// index 0 or 1; byCount must stay at most 3 to stay inside the arrays.
				GetSocialFriendKeyIndex = UnityEngine.Random.Range(0, byCount);
				
				// The chosen key and sex are stored before MakeSocial_Limit_Quest is called.
				Global.m_MyInfo.SocialQuestKey =  iFriendKey[GetSocialFriendKeyIndex];
				Global.m_MyInfo.SocialQuestSex =  bySex[GetSocialFriendKeyIndex];
				
				
				if(Util.IsLoging)
				{
					Util.Log("SocialQuestKey: " + Global.m_MyInfo.SocialQuestKey + " // SocialQuestSex : " + Global.m_MyInfo.SocialQuestSex);
				}
				
				
				//소셜리밋 퀘스트 요청하는 부분
				Social_Constant_QuestMgr.MakeSocial_Limit_Quest();
			}
		}
		else
		{
			// Any result other than 1 formats string 70000010 with ptcl and the code and shows it.
			string strErr = csvLoader.m_string_common.GetName(70000010) ;
			string strTemp = string.Format(strErr , ptcl,byResult);
			MsgBox.Popup(strTemp);
		}
	}
}
