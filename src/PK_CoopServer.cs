/*
 * Handles server replies about coop requests on buildings and between friends. Each constructor
 * reads fields in wire order between Initialize_ANS and Release_ANS. Most Process methods log,
 * check the answer code and then update one of three places: the building found through
 * BuildingMgr.IsExist by its coop key, the global friend coop lists, or the player's coin, candy
 * and experience. The two list loaders page through server data ten entries per reply, appending
 * to Global.m_FriendCoopStateList or Global.m_Finish_CoopStateList and requesting the next page
 * while pages come back full. Harvest replies carry new totals, and the gains are derived from
 * them before the balances are overwritten.
 */
using System;
using UnityEngine;

/// 양갈비 요청 응답
public class PK_MC_ACCEPT_COOP : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;                  /// 요청한 친구의 UserKey
    public int CoopObjectKey;                   /// 요청받은(?) 건물의 CoopObjectKey
    public int iItemID;                         /// 요청받은(?) 건물의 ItemID
    public long m_CurHarvestTime;                 /// 요청 수락한 시간 + 수확 시간 (생산시작 시간)


	public PK_MC_ACCEPT_COOP(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out CoopObjectKey);
        GetData(out iItemID);
        GetData(out m_CurHarvestTime);
        
        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n CoopObjectKey:" + CoopObjectKey + "\n iItemID:" + iItemID + "\n m_CurHarvestTime:" + m_CurHarvestTime);
        }

        // The building is looked up before branching because both outcomes update it. A null
        // result skips only the building work; the quest check or popup still runs.
        BuildingData build = BuildingMgr.IsExist(CoopObjectKey, eDbType.Coop);

        if (m_AnsCode == (byte)eAnsCode.eNormal)
        {
            if (build != null)
            {
                // Passes the server's harvest time with the _2_Producing server state, then sets
                // the coop state to Accept.
                build.Set_Info_Self(m_CurHarvestTime, eBS_ByServer._2_Producing);
                build.Set_CoopState(eCoopState.Accept);

                // Only the user key changes; the nickname and level are passed back from the
                // building's current friend info, so they stay as they were.
                build.Set_FriendInfo(Friend_UserKey, build.m_FriendInfo.NickName, build.m_FriendInfo.Level);

                // UI 처리
                build.Hide_BalloonUI_All();
                // All balloons are hidden first so that only the accept balloon remains visible.
                build.Show_BalloonUI(eBUI_Type.Accept_Coop, true);
            }
            // 퀘스트 처리에 현재 수락하는 시점을 체크할 필요가 있어 추가함
            QuestMgr.Checking_Coop_Accept();
        }
		else
        {
            // On any code other than eNormal a popup is shown, and the building, if found, goes
            // back to Normal with its friend info cleared and its balloons hidden.
            MsgBox.Popup(70000025);

            if (build != null)
            {
                build.Set_CoopState(eCoopState.Normal);
                build.Initialize_FriendInfo();
                // UI 처리
                build.Hide_BalloonUI_All();
            }
        }
    }
}

/// 친구 상태 리스트
/// 양갈비요청수락
public class PK_MC_ACCEPT_COOPSTATE : PACKET
{
    public byte m_AnsCode;                     /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;               /// 요청한 친구의 UserKey
    public int CoopObjectKey;                /// 요청받은(?) 건물의 CoopObjectKey
    public int iItemID;                      /// 요청받은(?) 건물의 ItemID
    public Int64 FirstCoopFailTime;          /// 첫번째 거절시간 (현재 시간 + 거절시간만큼)
    public Int64 SecondCoopFailTime;         /// 두번째 거절시간 (없음 : 0)

	public PK_MC_ACCEPT_COOPSTATE(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out CoopObjectKey);
        GetData(out iItemID);
        GetData(out FirstCoopFailTime);
        GetData(out SecondCoopFailTime);
        
        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n CoopObjectKey:" + CoopObjectKey + "\n iItemID:" + iItemID + "\n FirstCoopFailTime:" + FirstCoopFailTime + "\n SecondCoopFailTime:" + SecondCoopFailTime);
        }
    }
}

/// 캔디로 바로완료
/// 양갈비 새촉수확완료
public class PK_MC_ACTIVE_FROM_CANDY_COOP_OBJECT : PACKET
{
    public byte byResult;
    public int iCoopObject_Key;
    public BaseTileInfo cBaseInfo;
    public int iCandy;
    public byte m_byBuildState;        // 0 초기상태(online/offline 종료 제외) , 1 짓기 시작(online/offline 중 종료), 2 생산  
    /// <summary>
    /// An absolute server time at which production is due to finish; the log derives the remaining
    /// time from it using Global.GetServerTime and Global.GetElpasedTick.
    /// </summary>
    public Int64 i64Harvest_Time;
    
	public PK_MC_ACTIVE_FROM_CANDY_COOP_OBJECT(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out iCoopObject_Key);
        GetData(out cBaseInfo);
        GetData(out iCandy);
        GetData(out m_byBuildState);
        GetData(out i64Harvest_Time);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult)
                + "\n  iCoopObject_Key = " + iCoopObject_Key
                + "\n  iCandy = " + iCandy
                + "\n  m_byBuildState = " + m_byBuildState
                + "\n  i64Harvest_Time = " + i64Harvest_Time + Global.GetServerTime() + "<- ReceivedServerTime  \n"
                + (i64Harvest_Time - Global.GetServerTime() + (Int64)Global.GetElpasedTick()) + "<- RemainTime  \n");

            cBaseInfo.__Log(strLog);
        }

        // Only result 1 applies. The candy balance is replaced by iCandy before the building
        // lookup, so it updates even if no matching building is found.
        if (byResult != 1)
            return;

        Global.m_MyInfo.SetCandy(iCandy);

        BuildingData l_cBuild = BuildingMgr.IsExist(iCoopObject_Key, eDbType.Coop);

        if (l_cBuild != null)
        {
            l_cBuild.m_BuildingType.Start_Producing(i64Harvest_Time);   // i64Harvest_Time : 생성완료 예정인 시간
        }
	}
}

/// 양갈비 수확 완료함
public class PK_MC_FINISH_COOP_HARVEST : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;                  /// 양갈비처리한(?) 친구의 UserKey
    public string szID;
    public int iCoopObjectKey;                  /// 요청받은(?) 건물의 CoopObjectKey
    public int iItemID;                         /// 요청받은(?) 건물의 ItemID
    public int iTotalExp;                       /// 획득해야할 Exp
    public int iTotalCoin;                      /// 획득해야할 Coin

	public PK_MC_FINISH_COOP_HARVEST(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        // szID is read with a width of 13, so the position of every later field depends on that
        // fixed size.
        GetData(out szID, 13);
        GetData(out iCoopObjectKey);
        GetData(out iItemID);
        GetData(out iTotalExp);
        GetData(out iTotalCoin);

        Release_ANS();
	}

    public override void Process()
    {
        // The receive is recorded with NetworkCheckingMgr before any answer-code check, so failed
        // replies are recorded too.
        NetworkCheckingMgr.SetReceveInfo(this.ptcl);

        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n szID:" + szID + "\n iCoopObjectKey:" + iCoopObjectKey + "\n iItemID:" + iItemID + "\n i64TotalExp:" + iTotalExp + "\n i64TotalCoin:" + iTotalCoin);
        }

        // 캔디 부족 에러 처리
        if (m_AnsCode == (byte)eAnsCode.eNothingCandy)
        {
            // Missing candy is handled apart from other failures: the popup's callback quits the
            // application.
            MsgBox.Popup(70000900, ePopupStyle.Close, _CallBack_Quit);

            return;
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
        {
            MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
            return;
        }

        // Gains are the difference between the new totals and the current balances, so they must
        // be taken before SetCoin and SetExp. For example, holding 500 coins and receiving
        // iTotalCoin 650 gives l_iIncreaseCoin 150; taken after the update it would be 0.
        Int32 l_iIncreaseCoin = iTotalCoin - Global.m_MyInfo.GetCoin();
        Int32 l_iIncreaseExp = iTotalExp - Global.m_MyInfo.GetExp();

        Global.m_MyInfo.SetCoin(iTotalCoin);
        Global.m_MyInfo.SetExp(iTotalExp);

        // After the popup is queued, the friend is flagged through Global.SetCoopAble_Friend as
        // available for coop again.
        MsgMgr.AddMsg(eMsgType.CoopFinishPopup, Friend_UserKey, szID, l_iIncreaseCoin, l_iIncreaseExp);

        // 양갈비 용도로 보낸 상태 초기화
        Global.SetCoopAble_Friend(Friend_UserKey, true);
    }

    /// <summary>
    /// 캔디 부족 에러 이후 처리
    /// </summary>
    private void _CallBack_Quit(bool _IsOk)
    {
        // _IsOk is ignored, so whatever the popup returns, the application ends.
        Application.Quit();
    }
}

/// 양갈비 거절처리한 결과보냄
public class PK_MC_FINISH_REJECT_COOP : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;                  /// 양갈비처리한(?) 친구의 UserKey
    public int iCoopObjectKey;                  /// 요청받은(?) 건물의 CoopObjectKey
    public int iItemID;                         /// 요청받은(?) 건물의 ItemID
    public string szID;

	public PK_MC_FINISH_REJECT_COOP(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out iCoopObjectKey);
        GetData(out iItemID);
        GetData(out szID, 13);

        Release_ANS();
	}

    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(this.ptcl);

        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n iItemID:" + iItemID + "\n iCoopObjectKey:" + iCoopObjectKey + "\n szID:" + szID);
        }

        if (m_AnsCode == (byte)eAnsCode.eNormal)
        {
        }
    }
}

/// 양갈비 자동거절 최초
public class PK_MC_FIRST_AUTO_REJECT : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;                  /// 양갈비처리한(?) 친구의 UserKey
    public string szID;
    public int iCoopObjectKey;                  /// 요청받은(?) 건물의 CoopObjectKey
    public int iItemID;                         /// 요청받은(?) 건물의 ItemID

	public PK_MC_FIRST_AUTO_REJECT(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        // Here szID sits between the user key and the object key, whereas PK_MC_FINISH_REJECT_COOP
        // reads it last; each class follows its own reply layout.
        GetData(out szID, 13);
        GetData(out iCoopObjectKey);
        GetData(out iItemID);

        Release_ANS();
	}

    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(this.ptcl);

        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n szID:" + szID + "\n iCoopObjectKey:" + iCoopObjectKey + "\n iItemID:" + iItemID);
        }

        if (m_AnsCode == (byte)eAnsCode.eNormal)
        {
        }
    }
}


/// 친구의 양갈비 수확 받음
public class PK_MC_GET_COOP_HARVEST : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public int Friend_UserKey;                  /// 양갈비처리한(?) 친구의 UserKey
    public string szID;
    public int iTotalExp;                       /// 획득해야할 Exp
    public int iTotalCoin;                      /// 획득해야할 Coin

	public PK_MC_GET_COOP_HARVEST(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out szID, 13);
        GetData(out iTotalExp);
        GetData(out iTotalCoin);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey : " + Friend_UserKey + "\n szID : " + szID + "\n TotalExp : " + iTotalExp + "\n TotalCoin : " + iTotalCoin);
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
            return;
        
        // Uses the same gain calculation as PK_MC_FINISH_COOP_HARVEST: the totals minus the
        // current balances, taken before the balances are overwritten.
        Int32 l_iIncreaseCoin = iTotalCoin - Global.m_MyInfo.GetCoin();
        Int32 l_iIncreaseExp = iTotalExp - Global.m_MyInfo.GetExp();

        Global.m_MyInfo.SetCoin(iTotalCoin);
        Global.m_MyInfo.SetExp(iTotalExp);

        MsgMgr.AddMsg(eMsgType.CoopFinishPopup, Friend_UserKey, szID, l_iIncreaseCoin, l_iIncreaseExp);
    }
}

/// 친구상태 리스트
/// 양갈비요청보내고난후
public class PK_MC_INSERT_COOPSTATE : PACKET
{
    public byte m_AnsCode;
    public int Friend_UserKey;
    public int m_CoopObjectKey;
    public int m_CoopObject_ID;
    public Int64 FirstCoopFailTime;
    public Int64 SecondCoopFailTime;

	public PK_MC_INSERT_COOPSTATE(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out m_CoopObjectKey);
        GetData(out m_CoopObject_ID);
        GetData(out FirstCoopFailTime);
        GetData(out SecondCoopFailTime);
        
        Release_ANS();
	}
	public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n FriendUserKey : " + Friend_UserKey + "\n CoopObjectKey : " + m_CoopObjectKey + "\n m_CoopObject_ID : " + m_CoopObject_ID + "\n FirstCoopFailTime : " + FirstCoopFailTime + "\n SecondCoopFailTime : " + SecondCoopFailTime);
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
        {
            // The failure text is a template from the common string table, formatted with the
            // protocol and the answer code as arguments.
            string l_strEvent_Fail = csvLoader.m_string_common.GetName(70000010);
            string l_strPopup_Msg = string.Format(l_strEvent_Fail , this.ptcl, m_AnsCode);
            MsgBox.Popup(l_strPopup_Msg);
            return;
        }

        // Friend_UserKey is copied into the new entry, as in the entries built in
        // PK_MC_LOAD_COOPSTATE.
        CFriendCoopState l_cFriendCoopState = new CFriendCoopState();

        l_cFriendCoopState.m_Friend_UserKey = this.Friend_UserKey;
        l_cFriendCoopState.m_CoopObjectKey = this.m_CoopObjectKey;
        l_cFriendCoopState.m_iCoopObject_ID = this.m_CoopObject_ID;
        l_cFriendCoopState.m_FirstCoopFailTime = this.FirstCoopFailTime;
        l_cFriendCoopState.m_SecondCoopFailTime = this.SecondCoopFailTime;

        // The entry is appended without looking for an existing one with the same friend or object
        // key, so repeated replies add repeated entries.
        Global.m_FriendCoopStateList.Add(l_cFriendCoopState);
    }



}


/// 양갈비 요청보냈던것들 불러오기
public class PK_MC_LOAD_COOPSTATE : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public Byte byPageNum;                        /// 0 : 왼쪽, 1 : 오른쪽
    public Byte byCurArrayCnt;                    /// 10개 만들어진 배열 상태
    /// <summary>
    /// Always ten slots, matching the fixed page layout; Process uses only the first byCurArrayCnt
    /// of them.
    /// </summary>
    CFriendCoopState[] m_CoopState;

	public PK_MC_LOAD_COOPSTATE(ref PACKET data)
	{
        Initialize_ANS(ref data);

        m_CoopState = new CFriendCoopState[10];

        GetData(out m_AnsCode);
        GetData(out byPageNum);
        GetData(out byCurArrayCnt);
        
        // All ten slots are read even when byCurArrayCnt is smaller, so the reader consumes the
        // whole fixed-size page.
        for (int i = 0; i < 10; i++)
        {
            m_CoopState[i] = new CFriendCoopState();
            GetData(out m_CoopState[i].m_Friend_UserKey);
            GetData(out m_CoopState[i].m_CoopObjectKey);
            GetData(out m_CoopState[i].m_iCoopObject_ID);
            GetData(out m_CoopState[i].m_byCoopState);
            GetData(out m_CoopState[i].m_FirstCoopFailTime);
            GetData(out m_CoopState[i].m_SecondCoopFailTime);
        }

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n byPageNum :" + byPageNum + "\n byCurArrayCnt :" + byCurArrayCnt);
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
        {
            MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);

            return;
        }

        // Valid entries are appended to Global.m_FriendCoopStateList without clearing it, so pages
        // accumulate. byCurArrayCnt must not exceed 10, the size of m_CoopState.
        for (int i = 0; i < byCurArrayCnt; i++)
        {
            CFriendCoopState l_cFriendCoopState = new CFriendCoopState();

            l_cFriendCoopState = m_CoopState[i];

            Global.m_FriendCoopStateList.Add(l_cFriendCoopState);
          
            if (Util.IsLoging)
            {
                long l_fstRemain = Global.m_FriendCoopStateList[i].m_FirstCoopFailTime - Global.GetServerTime();
                long l_secRemain = Global.m_FriendCoopStateList[i].m_SecondCoopFailTime - Global.GetServerTime();
                    Util.Log(i + "] Receive FriendCoopStateList "
                        + " Now= " +System.DateTime.Now
                        + "\n Friend_UserKey = " + Global.m_FriendCoopStateList[i].m_Friend_UserKey
                        + "\n m_CoopObjectKey =" + Global.m_FriendCoopStateList[i].m_CoopObjectKey
                        + "\n m_CoopObject_ID =" + Global.m_FriendCoopStateList[i].m_iCoopObject_ID
                        + "\n m_byCoopState =" + Global.m_FriendCoopStateList[i].m_byCoopState
                        + "\n " + Global.m_FriendCoopStateList[i].m_FirstCoopFailTime +"<- 1st/ Remain="+l_fstRemain
                        + "\n " + Global.m_FriendCoopStateList[i].m_SecondCoopFailTime +"<- 2nd/ Remain="+ l_secRemain
                        + "\n " + Global.GetServerTime() + "<- ReceivedServerTime");
            }
        }

        // 10개가 다 채워지지 않았으면 다시 리스트 요청함
        if (byCurArrayCnt != 10)
        {
            // A partial page ends the paging, so the receive is recorded only now. The own-house
            // branch checks the list and schedules the next reload, while the visit branch only
            // checks it. For example, page 0 with 10 entries requests page 1, and page 1 with 3
            // entries stops after 13 entries in total.
            NetworkCheckingMgr.SetReceveInfo(this.ptcl);

            // 나의 하우스 들어 왔을 때
            if (Global.Get_IsMyHouse()) {
                Global.Check_n_Send_FriendCoopState();

                // Requires a scene object named GameMain that carries a GameMain component;
                // GameObject.Find returns null when no such object exists.
                GameObject l_objGameMain = GameObject.Find("GameMain");
				GameMain l_GameMain = l_objGameMain.GetComponent<GameMain>();
				l_GameMain.Reserve_Load_Coop_State(60);//60초마다 1번 보냄
            } else {
                Global.Check_FriendCoopState();
            }
        }
        // 10개가 다 채워졌다면 다음 페이지 요청
        else
        {
            PK_CM_LOAD_COOPSTATE ptc = new PK_CM_LOAD_COOPSTATE();
            // The next page is byPageNum + 1, and the byte cast wraps 255 to 0.
            ptc.Send((byte)(byPageNum + 1));
            ptc = null;
        }
    }
}


// 양갈비 완료해야할 목록 불러옴
public class PK_MC_LOAD_FINISH_COOP : PACKET
{
    public byte m_AnsCode;                        /// 응답코드 ~ EnAnsCode 참고
    public Byte byPageNum;                        /// 0 : 왼쪽, 1 : 오른쪽
    public Byte byCurArrayCnt;                    /// 10개 만들어진 배열 상태
    public CFriendCoopFinishState[] m_CoopState;

	public PK_MC_LOAD_FINISH_COOP(ref PACKET data)
	{
        Initialize_ANS(ref data);

        m_CoopState = new CFriendCoopFinishState[10];

        GetData(out m_AnsCode);
        GetData(out byPageNum);
        GetData(out byCurArrayCnt);
        
        for (int i = 0; i < 10; i++)
        {
            m_CoopState[i] = new CFriendCoopFinishState();
            GetData(out m_CoopState[i].m_Friend_UserKey);
            GetData(out m_CoopState[i].m_CoopObjectKey);
            GetData(out m_CoopState[i].szID, 13);
            GetData(out m_CoopState[i].m_iCoopObject_ID);
            GetData(out m_CoopState[i].m_byCoopState);
        }

        Release_ANS();
	}

    public override void Process()
    {
        // Unlike PK_MC_LOAD_COOPSTATE, the receive is recorded for every page here, before the
        // answer code is checked.
        NetworkCheckingMgr.SetReceveInfo(this.ptcl);

        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n byPageNum :" + byPageNum + "\n byCurArrayCnt :" + byCurArrayCnt);
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
        {
            MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);

            return;
        }

        // When visiting another house the page is dropped and no further page is requested.
        if (!Global.Get_IsMyHouse())
            return;

        // Entries accumulate in Global.m_Finish_CoopStateList across pages; byCurArrayCnt must
        // again be at most 10.
        for (int i = 0; i < byCurArrayCnt; i++)
        {
            CFriendCoopFinishState l_cFriendCoopState = new CFriendCoopFinishState();
            
            l_cFriendCoopState = m_CoopState[i];

            Global.m_Finish_CoopStateList.Add(l_cFriendCoopState);
            
            if (Util.IsLoging)
            {
                    Util.Log(i + "] Receive Finish CoopStateList :" + System.DateTime.Now 
                        + "\n Friend_UserKey : " + Global.m_Finish_CoopStateList[i].m_Friend_UserKey
                        + "\n m_CoopObjectKey :" + Global.m_Finish_CoopStateList[i].m_CoopObjectKey
                        + "\n szID :" + Global.m_Finish_CoopStateList[i].szID
                        + "\n m_iCoopObject_ID :" + Global.m_Finish_CoopStateList[i].m_iCoopObject_ID
                        + "\n m_byCoopState :" + Global.m_Finish_CoopStateList[i].m_byCoopState);
            }
        }

        // 10개가 다 채워지지 않았으면 다시 리스트 요청함
        if (byCurArrayCnt != 10)
        {
            // A partial page ends the paging and hands the collected list to
            // Global.Check_n_Send_Friend_Finish_CoopState.
            Global.Check_n_Send_Friend_Finish_CoopState();
        }
        // 10개가 다 채워졌다면 다음 페이지 요청
        else
        {
            PK_CM_LOAD_FINISH_COOP ptc = new PK_CM_LOAD_FINISH_COOP();
            ptc.Send((byte)(byPageNum + 1));
            ptc = null;
        }
    }
}

// 친구 양갈비요청거절
public class PK_MC_REJECT_COOP : PACKET
{
    public byte m_AnsCode;
    public int Friend_UserKey;
    public int CoopObjectKey;
    public int iItemID;

	public PK_MC_REJECT_COOP(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out CoopObjectKey);
        GetData(out iItemID);

        Release_ANS();
	}

    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(this.ptcl);

        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n CoopObjectKey:" + CoopObjectKey + "\n iItemID:" + iItemID);
        }

        if (m_AnsCode != (byte)eAnsCode.eNormal)
        {
            MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
            return;
        }

        // On success the building returns to Normal with its friend info cleared and its request
        // balloon hidden; if no building is found, nothing else happens.
        BuildingData build = BuildingMgr.IsExist(CoopObjectKey, eDbType.Coop);

        if (build != null)
        {
            build.Set_CoopState(eCoopState.Normal);
            build.Initialize_FriendInfo();
            build.Show_BalloonUI(eBUI_Type.Who_Req_Coop, false);
        }
    }
}
