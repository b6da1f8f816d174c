/*
 * Builds and reads the client's network packets for social quests, mystery letters, fast cooking,
 * fast building and harvesting, interior upgrades and shop purchases. Each PK_MC class reads the
 * fields of a received PACKET in wire order between Initialize_ANS and Release_ANS. Its Process
 * then checks the answer code and copies the values into Global.m_MyInfo, BuildingMgr, QuestMgr
 * and the UI, or shows an error popup. Each PK_CM class sets ptcl and the user index in its
 * constructor. The caller fills its public fields, and Send writes them in a fixed order between
 * Initialize_REQ and Release_REQ to NetMgr.m_pServer. GetData and SetData order is the wire
 * layout, so reordering them misreads every later field.
 */
using UnityEngine;

//-------------------------------------------------------------
public class PK_MC_LOAD_SOCIAL_QUEST : PACKET
{
	/// <summary>
	/// Answer code for this reply, compared against eAnsCode.eOK.
	/// </summary>
	public byte byResult;
    /// <summary>
    /// Quest snapshot read from the packet. Process indexes slots 0 to 3 of its three arrays while
    /// logging, and switches on slot 0.
    /// </summary>
    private CSocial_LimitQuest cIngQuest;

	/// <summary>
	/// Reads result then quest block. The two GetData calls must stay in this order and inside the
	/// Initialize_ANS/Release_ANS pair.
	/// </summary>
	public PK_MC_LOAD_SOCIAL_QUEST( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
        GetData( out byResult    );        
        GetData( out cIngQuest  );        
		
		Release_ANS();
	}
	
	/// <summary>
	/// On eOK only slot 0 drives behaviour. Every other slot is only logged, and every state except
	/// OutOfWork falls through with no action. Any other answer code shows the common error popup.
	/// </summary>
	public override void Process()
	{
		if ( Util.IsLoging ) {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() AnsCode: " + (eAnsCode)byResult);
		}
		
		if(byResult == (byte)eAnsCode.eOK){
            if (Util.IsLoging)
            {
                Util.Log("m_i64Quest_ActionTime : " + cIngQuest.m_i64Quest_ActionTime);
                // The loop bound of 4 requires each of m_iIngQuestID, m_byQuestState and
                // m_sIngCount to hold at least four entries, or logging throws
                // IndexOutOfRangeException.
                for (byte i = 0; i < 4; i++)
                {
                    Util.Log("m_iIngQuestID[" + i + "] = " + cIngQuest.m_iIngQuestID[i] +
                        " / cIngQuest.m_byQuestState : " + cIngQuest.m_byQuestState[i] +
                        " / cIngQuest.m_sIngCount : " + cIngQuest.m_sIngCount[i]);
                }
            }

            // Example: slot 0 state OutOfWork with m_iIngQuestID[0] == 0 sends the friend load
            // request. OutOfWork with a nonzero quest ID, or any other state, sends nothing.
            switch (cIngQuest.m_byQuestState[0])
            {
                case (byte)(eQuestState.OutOfWork):
                    if (cIngQuest.m_iIngQuestID[0] == 0)    PacketSendMgr.Send_PK_CM_LOAD_SOCIAL_FRIEND();
                    break;
                case (byte)(eQuestState.Not_Comlete):
                    break;
                case (byte)(eQuestState.Already_Comlete):
                    break;
                case (byte)(eQuestState.Success):
                    break;
                case (byte)(eQuestState.Warning):                    
                    break;
                case (byte)(eQuestState.Lock):
                    break;
                default:
                    break;
            }

            

		}else{
            // The looked-up text is used as a format string with {0} = ptcl and {1} = byResult. If
            // the text refers to an index above 1, string.Format throws FormatException.
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, ptcl, byResult);
            MsgBox.Popup(strMsg);
        }
	}
}
/// <summary>
/// Reply that overwrites the player's exp, coin and candy with values from the server.
/// </summary>
public class PK_MC_TEST_SETINFO : PACKET
{
    public byte byResult;
    public int iExp;
    public int iCoin;
    public int iCandy;       

    /// <summary>
    /// Wire order is result, exp, coin, candy.
    /// </summary>
    public PK_MC_TEST_SETINFO(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out byResult);
        GetData(out iExp);
        GetData(out iCoin);
        GetData(out iCandy);

        Release_ANS();
    }

    public override void Process()
    {
        // The network health check runs before logging. With the flag false, nothing is logged,
        // nothing is updated, and the popup uses fixed strings instead of ptcl and the code.
        if (!NetworkCheckingMgr.m_IsNetworkHealth)
        {
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, "Live Server", "Check Server");
            MsgBox.Popup(strMsg);
            return;
        }

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() AnsCode: " + (eAnsCode)byResult);
        }
        if (byResult == (byte)eAnsCode.eOK)
        {
            // The values are totals and replace the current ones rather than being added. A non-OK
            // code changes nothing and shows no popup.
            Global.m_MyInfo.SetExp(iExp);
            Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetCoin(iCoin);  
        }
    }
}
//-------------------------------------------------------------

//-------------------------------------------------------------
// MISTERY
//-------------------------------------------------------------
public class PK_MC_CHECK_MYSTERY_LETTER : PACKET
{
    /// <summary>
    /// Answer code. Any value other than eOK stops Process before state changes.
    /// </summary>
    public byte byResult;
    /// <summary>
    /// Copied unchanged into the recommend-friend record on success.
    /// </summary>
    public byte byMysteryLetterState;
    /// <summary>
    /// Copied unchanged into the recommend-friend record on success.
    /// </summary>
    public long i64LastMysteryLetterTime;
    
    /// <summary>
    /// Reads result, letter state and last letter time in that order.
    /// </summary>
    public PK_MC_CHECK_MYSTERY_LETTER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byMysteryLetterState);
        GetData(out i64LastMysteryLetterTime);
        Release_ANS();
    }
    
    /// <summary>
    /// On success the state and time are written to m_Recommand_Friend_Info before
    /// UnkownLetterEventMgr.Start is called, so Start sees the new values.
    /// </summary>
    public override void Process()
    {        
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();

            Util.Log("#############################" + szName + " Process() byResult: " + byResult +
                "\n byMysteryLetterState : " + byMysteryLetterState +
                "\n i64LastMysteryLetterTime : " + i64LastMysteryLetterTime );            
        }

        // Error path returns before any assignment, so the stored letter state and time keep their
        // previous values.
        if (byResult != (byte)eAnsCode.eOK)
        {
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, ptcl, byResult);
            MsgBox.Popup(strMsg);         
            return;
        }

        Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState = byMysteryLetterState;
        Global.m_MyInfo.m_Recommand_Friend_Info.m_i64LastMysteryLetterTime = i64LastMysteryLetterTime;

        UnkownLetterEventMgr.Start();
    }
}
/// <summary>
/// Reply with the sender's details for a mystery letter, stored into the recommend-friend record
/// before the recommend UI opens.
/// </summary>
public class PK_MC_LOAD_MYSTERY_LETTER : PACKET
{
    public byte     byResult;
    public byte     byLoadType;
    public int      iSend_UserKey;
    public string   szID;
    public byte     byPictureFlag;
    public string   szIntroduce;
    public int      iGetCoin;
    public byte     byMysteryLetterState;
    
    public PK_MC_LOAD_MYSTERY_LETTER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byLoadType);        
        GetData(out iSend_UserKey);
        // Fixed lengths 13 for the ID and 121 for the introduction are part of the wire layout.
        // Changing either shifts every later field.
        GetData(out szID, 13);
        GetData(out byPictureFlag);
        GetData(out szIntroduce, 121);
        GetData(out iGetCoin);        
        GetData(out byMysteryLetterState);
        Release_ANS();
    }
    
    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();

            Util.Log("#############################" + szName + " Process() byResult: " + byResult +
                "\n byLoadType : " + byLoadType +
                "\n iSend_UserKey : " + iSend_UserKey +
                "\n szID : " + szID +
                "\n szIntroduce : " + szIntroduce +
                "\n iGetCoin : " + iGetCoin +
                "\n byMysteryLetterState : " + byMysteryLetterState );
        }

        if (byResult != (byte)eAnsCode.eOK)
        {
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, ptcl, byResult);
            MsgBox.Popup(strMsg);
            return;
        }

        //PictureURL 설정
        if (byLoadType != 0) Global.m_FriendPictureURLMgr.Add(iSend_UserKey, byPictureFlag, 0);

        // Overwrites state, key, name and board. Unlike the check reply,
        // m_i64LastMysteryLetterTime is left as it was, and iGetCoin is only logged.
        Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState = byMysteryLetterState;
        Global.m_MyInfo.m_Recommand_Friend_Info.m_key                  = iSend_UserKey;
        Global.m_MyInfo.m_Recommand_Friend_Info.m_name                 = szID;
        Global.m_MyInfo.m_Recommand_Friend_Info.m_board                = szIntroduce;
        
        // The icon state is refreshed after the record is updated and before the recommend window
        // opens.
        UnkownLetterEventMgr.CheckingIconState();

        UiMain.RecomandOpen();
    }
}
/// <summary>
/// Reply to a friend request made through a mystery letter. It may add a friend list entry and send
/// a server push.
/// </summary>
public class PK_MC_REQUEST_FRIEND_MYSTERY_LETTER : PACKET
{
    public byte byResult;
    public byte byFriendState;
    public int iFriend_UserKey;
    public string szID;
    public string szGcm_ID;
    public COptionFlag cOption;
    public byte byMysteryLetterState;
    public int iTotalCoin;

    public PK_MC_REQUEST_FRIEND_MYSTERY_LETTER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult); 
        GetData(out byFriendState); 
        GetData(out iFriend_UserKey);  
        GetData(out szID, 13);
        // Fixed length 64. The value is passed to Global.ServerPush as the push target.
        GetData(out szGcm_ID, 64);
        // Option flags of the other user. Process reads m_byGameConnect and m_byAdd_Me to decide
        // on a push.
        GetData(out cOption);       
        GetData(out byMysteryLetterState);
        GetData(out iTotalCoin);       
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();

            Util.Log("#############################" + szName + " Process() byResult: " + byResult +
                "\n byFriendState : " + byFriendState +
                "\n iFriend_UserKey : " + iFriend_UserKey +
                "\n szID : " + szID +
                "\n szGcm_ID : " + szGcm_ID +                
                "\n byMysteryLetterState : " + byMysteryLetterState +
                "\n iTotalCoin : " + iTotalCoin);
        }

        if (byResult != (byte)eAnsCode.eOK)
        {
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, ptcl, byResult);
            MsgBox.Popup(strMsg);
            return;
        }
        
        // Letter state is stored on every successful reply, before and independent of the friend
        // state check.
        Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState = byMysteryLetterState;
        // Only FRIEND or REQUEST states add the user to the friend list and show the popup. Other
        // states only update the letter state, and iTotalCoin is only logged.
        if ( byFriendState == (byte)(CFriendData.eHELP_STATE.FRIEND) ||
             byFriendState == (byte)(CFriendData.eHELP_STATE.REQUEST) )
        {
            Global.Add_FriendList(iFriend_UserKey, byFriendState, szID);

            // Push is sent only when m_byGameConnect is FALSE and m_byAdd_Me is TRUE. Any other
            // combination skips it.
            if (cOption.m_byGameConnect       == (byte)eBOOLEAN.FALSE &&
                cOption.m_byAdd_Me            == (byte)eBOOLEAN.TRUE)
            {
                Global.ServerPush(ePushType.S_Add_Me, szGcm_ID);
            }           

            // Shown after the list update whether or not a push was sent.
            MsgBox.Popup(70000134);
        }     
    }
    
}
/// <summary>
/// Reply after the mystery letter is shown. It locks the letter state locally and moves the alarm
/// either to the main buttons or to the manager flags.
/// </summary>
public class PK_MC_SHOW_MYSTERY_LETTER : PACKET
{
    public byte byResult;    
    public long i64LastMysteryLetterTime;
    
    public PK_MC_SHOW_MYSTERY_LETTER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out i64LastMysteryLetterTime);
        
        Release_ANS();
    }
    
    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();

            Util.Log("#############################" + szName + " Process() " +
                "\n byResult : " + byResult +
                "\n i64LastMysteryLetterTime : " + i64LastMysteryLetterTime );
        }

        if (byResult != (byte)eAnsCode.eOK)
        {
            string strMsg = csvLoader.m_string_common.GetName(70000010);
            strMsg = string.Format(strMsg, ptcl, byResult);
            MsgBox.Popup(strMsg);
            return;
        }

        // The state is set to LOCK locally regardless of what the server holds. Only the time
        // comes from the packet.
        Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState = (byte)eMysteryLetterState.LOCK;
        Global.m_MyInfo.m_Recommand_Friend_Info.m_i64LastMysteryLetterTime = i64LastMysteryLetterTime;

        // Called after the state is set to LOCK, so UnLock runs with the record already in LOCK
        // state.
        UnkownLetterEventMgr.UnLock();

        // When MainBt0 is showing, the manager flags are cleared and the buttons start the mail
        // alarm. Otherwise the flags are set true. The cast requires Get(eUI.MainBt0) to return a
        // C_ui_mainBt0, or it throws InvalidCastException.
        if (UiMain.Get_IsShowing(eUI.MainBt0))
        {
            UnkownLetterEventMgr.m_IsShowIcon = false;
            UnkownLetterEventMgr.m_IsShowTime = false;

            C_ui_mainBt0 bts = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
            bts.Start_Alarm_Mail();
        }
        else
        {
            UnkownLetterEventMgr.m_IsShowIcon = true;
            UnkownLetterEventMgr.m_IsShowTime = true;
        }
    }
}
//-------------------------------------------------------------

 
//-------------------------------------------------------------
// Basic packet
//-------------------------------------------------------------
public class PK_MC_COOK_FAST_HARVEST : PACKET
{
    /// <summary>
    /// Answer code. Success is checked against the literal 1 below, not against eAnsCode.eOK.
    /// </summary>
    public byte m_AnsCode;
    public int m_iMePaObject_Key;
    public int m_iCookID;
    /// <summary>
    /// Read between the cook ID and harvest time to keep the wire layout, but Process does not use
    /// it.
    /// </summary>
    public BaseTileInfo m_cBaseInfo;
    public long m_i64HarvestTime;
    public int m_iTotalCandy;
    /// <summary>
    /// Selects the branch in Process. 100 takes the time-dependent path.
    /// </summary>
    public byte byEventType;

    /// <summary>
    /// Wire order: code, object key, cook ID, tile info, harvest time, total candy, event type.
    /// </summary>
    public PK_MC_COOK_FAST_HARVEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        
        GetData(out m_AnsCode          );   
        GetData(out m_iMePaObject_Key  );   
        GetData(out m_iCookID          );
        GetData(out m_cBaseInfo        );   
        GetData(out m_i64HarvestTime   );   
        GetData(out m_iTotalCandy      );    
        GetData(out byEventType        );
        
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(string.Concat(szName, " Process() AnsCode: ", (eAnsCode)m_AnsCode,
                                   "\n m_iMePaObject_Key : ", m_iMePaObject_Key,
                                   "\n m_iCookID : ", m_iCookID,
                                   "\n m_i64HarvestTime : ", m_i64HarvestTime,
                                   "\n m_iTotalCandy : ", m_iTotalCandy,
                                   "\n byEventType : ", byEventType
                                   ));
        }

        // Three outcomes: 1 updates building state, a candy shortage syncs candy and shows a
        // popup, and any other code shows the generic failure popup.
        if (m_AnsCode == 1)
        {
            if (byEventType == 100)
            {
                UiMain.Show(eUI.RecipeBook_New, false);

                Util.Log("Global.GetServerTime()" + Global.GetServerTime() +
                    "\n m_i64HarvestTime : " + m_i64HarvestTime +
                    "\n Global.m_AdColonyCount : " + Global.m_AdColonyCount);

                // Example: server time 1000 and harvest time 1030 gives 1040 >= 1030, so the
                // building goes to producing with candy and quest updated. Harvest time 1100 gives
                // 1040 < 1100, so it goes to building and candy and quest are left alone.
                if (Global.GetServerTime() + 40L >= m_i64HarvestTime)
                {
                    BuildingMgr.SetState(m_iMePaObject_Key, eDbType.Mepa, m_i64HarvestTime, eBS_ByServer._2_Producing);
                    Global.m_MyInfo.SetCandy(m_iTotalCandy);                    
                    QuestMgr.Checking_Object_Fast_Cook(m_iCookID);
                }
                else
                {
                    BuildingMgr.SetState(m_iMePaObject_Key, eDbType.Mepa, m_i64HarvestTime, eBS_ByServer._1_Building);
                }
                // The counter is raised once per event type 100 reply, on both sides of the time
                // check. Other event types leave it unchanged.
                Global.m_AdColonyCount++;
            }
            else
            {
                // Any event type other than 100 always moves the building to producing, sets candy
                // and checks the fast-cook quest.
                UiMain.Show(eUI.RecipeBook_New, false);
                BuildingMgr.SetState(m_iMePaObject_Key, eDbType.Mepa, m_i64HarvestTime, eBS_ByServer._2_Producing);
                Global.m_MyInfo.SetCandy(m_iTotalCandy);
                QuestMgr.Checking_Object_Fast_Cook(m_iCookID);
            }
        }
        else if (m_AnsCode == (byte)eAnsCode.eNOT_EXIST_YOUR_CANDY)
        {
            // Candy is synced to the server total before the shortage popup, so the shown amount
            // matches the server.
            Global.m_MyInfo.SetCandy(m_iTotalCandy);
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else
        {
            // No state changes for other codes, only the failure popup built from ptcl and the
            // code.
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }

    }
}
/// <summary>
/// Reply to a fast build on an interior object. Success returns the object to normal state and
/// checks the fast-build quest.
/// </summary>
public class PK_MC_INTERIOR_FAST_BUILDING : PACKET
{
	public byte m_AnsCode                ; //( cNtv2Value.vt_BYTE )  
    public int m_iCoopObject_Key     ; //( cNtv2Value.vt_INT )   
    public BaseTileInfo m_cBaseInfo;
    public long    m_i64HarvestTime      ; //( cNtv2Value.vt_INT64 ) 
    public int m_iTotalCandy         ;
	
	/// <summary>
	/// Wire order: code, object key, tile info, harvest time, total candy.
	/// </summary>
	public PK_MC_INTERIOR_FAST_BUILDING( ref PACKET data )   
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode           );   
        GetData( out m_iCoopObject_Key   );   
        GetData( out m_cBaseInfo         );   
        GetData( out m_i64HarvestTime    );   
        GetData( out m_iTotalCandy       );   
		
		Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() AnsCode: " + (eAnsCode)m_AnsCode
                + "\n m_Candy : " + m_iTotalCandy + ", my:" + Global.m_MyInfo.GetCandy()
                + "\n m_i64HarvestTime" + m_i64HarvestTime
                );
        }

        if (m_AnsCode == (byte)eAnsCode.eOK)
        {
            // Success sets the object to _0_Normal with the server harvest time, then applies
            // candy and checks the quest for m_cBaseInfo.m_Item_ID.
            BuildingMgr.SetState(m_iCoopObject_Key, eDbType.Coop, m_i64HarvestTime, eBS_ByServer._0_Normal);
            Global.m_MyInfo.SetCandy(m_iTotalCandy);
            QuestMgr.Checking_Object_FastBuild(m_cBaseInfo.m_Item_ID);            
        }
        else if (m_AnsCode == (byte)eAnsCode.eNOT_EXIST_YOUR_CANDY )
        {
            Global.m_MyInfo.SetCandy(m_iTotalCandy);
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }

}
/// <summary>
/// Reply to a fast harvest on an interior object, with the same event-type split as the cook reply.
/// </summary>
public class PK_MC_INTERIOR_FAST_HARVEST : PACKET
{
    public byte m_AnsCode               ; //( cNtv2Value.vt_BYTE )  
    public int m_iCoopObject_Key     ; //( cNtv2Value.vt_INT )   
    public BaseTileInfo m_cBaseInfo;
    public long        m_i64HarvestTime     ; //( cNtv2Value.vt_INT64 ) 
    public int m_iTotalCandy        ;
    public byte byEventType;
	
	/// <summary>
	/// Wire order: code, object key, tile info, harvest time, total candy, event type.
	/// </summary>
	public PK_MC_INTERIOR_FAST_HARVEST( ref PACKET data )   
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode           );
        GetData( out m_iCoopObject_Key   );    
        GetData( out m_cBaseInfo         );   
        GetData( out m_i64HarvestTime    );   
        GetData( out m_iTotalCandy       );  
        GetData( out byEventType         );
		
		Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();            
            Util.Log(string.Concat(szName, " Process() AnsCode: ", (eAnsCode)m_AnsCode,
                                   "\n m_Candy : ", m_iTotalCandy, ", my:", Global.m_MyInfo.GetCandy(),
                                   "\n m_i64HarvestTime", m_i64HarvestTime,
                                   "\n byEventType", byEventType
                                   ));
        }

        if (m_AnsCode == (byte)eAnsCode.eOK)
        {            
            if (byEventType == 100)
            {
                // Same 40 check as the cook reply. Example: server time 500 and harvest time 530
                // gives 540 >= 530, so candy and quest are updated.
                if (Global.GetServerTime() + 40L >= m_i64HarvestTime)
                {
                    BuildingMgr.SetState(m_iCoopObject_Key, eDbType.Coop, m_i64HarvestTime, eBS_ByServer._2_Producing);
                    Global.m_MyInfo.SetCandy(m_iTotalCandy);
                    QuestMgr.Checking_Object_Fast_Interior(m_cBaseInfo.m_Item_ID);                    
                }
                else
                {
                    // The object also goes to producing here, but candy and the fast-interior
                    // quest are not updated.
                    BuildingMgr.SetState(m_iCoopObject_Key, eDbType.Coop, m_i64HarvestTime, eBS_ByServer._2_Producing);
                }
                Util.Log(" Global.m_AdColonyCount: " + Global.m_AdColonyCount);
                // Incremented for every event type 100 success, on both sides of the time check.
                Global.m_AdColonyCount++;
            }
            else
            {
                // Any other event type always sets producing, applies candy and checks the quest.
                BuildingMgr.SetState(m_iCoopObject_Key, eDbType.Coop, m_i64HarvestTime, eBS_ByServer._2_Producing);
                Global.m_MyInfo.SetCandy(m_iTotalCandy);
                QuestMgr.Checking_Object_Fast_Interior(m_cBaseInfo.m_Item_ID);                
            }
        }
        else if (m_AnsCode == (byte)eAnsCode.eNOT_EXIST_YOUR_CANDY )
        {
            // Candy is synced to the server total before the shortage popup.
            Global.m_MyInfo.SetCandy(m_iTotalCandy);
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
/// <summary>
/// Reply to an interior upgrade. Its effect depends on the interior group byte.
/// </summary>
public class PK_MC_INTERIOR_UPGRADE : PACKET
{
	public byte byResult               ;//( cNtv2Value.vt_BYTE  )	
	public byte m_byInteriorType       ;//( cNtv2Value.vt_BYTE  )
    public int m_iObject_Key        ;
    public int m_iUpgradeID         ;//( cNtv2Value.vt_INT   )
    public byte m_byUpgrade_BuyType    ;//( cNtv2Value.vt_BYTE  )
    public short m_sUpgrade_BuyValue   ;//( cNtv2Value.vt_SHORT )
    /// <summary>
    /// Used only in the BUILD_ATTRI branch, to set the building state.
    /// </summary>
    public long    m_i64HarvestTime     ;//( cNtv2Value.vt_INT64 )
    public int m_iTotalCoin         ;//( cNtv2Value.vt_INT )     
	public int m_iTotalCandy        ;

    public BaseTileInfo m_cBaseInfo;
	
	/// <summary>
	/// Unlike the fast build and harvest replies, the tile info is read last here. The order is
	/// result, type, key, upgrade ID, buy type, buy value, harvest time, coin, candy, tile info.
	/// </summary>
	public PK_MC_INTERIOR_UPGRADE( ref PACKET data)
    {
		Initialize_ANS( ref data );
		
		GetData( out byResult            );      
		GetData( out m_byInteriorType    );      
        GetData( out m_iObject_Key       );      
        GetData( out m_iUpgradeID        );      
        GetData( out m_byUpgrade_BuyType );      
        GetData( out m_sUpgrade_BuyValue );      
        GetData( out m_i64HarvestTime    );      
        GetData( out m_iTotalCoin        );      
        GetData( out m_iTotalCandy       );      
        GetData( out m_cBaseInfo         ); 
		
		Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() AnsCode: " + (eAnsCode)byResult
                + "\n m_i64TotalCoin : " + m_iTotalCoin + ", my:" + Global.m_MyInfo.GetCoin()
                + "\n m_Candy : " + m_iTotalCandy + ", my:" + Global.m_MyInfo.GetCandy()
                + "\n m_i64HarvestTime" + m_i64HarvestTime
                );
        }

        if (byResult == (byte)eAnsCode.eOK)
        {
            if (Util.IsLoging)
            {
                Util.Log("+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                Util.Log("PK_MC_INTERIOR_UPGRADE Recev");
                Util.Log("m_byInteriorType : " + m_byInteriorType);
                Util.Log("m_i64Object_Key : " + m_iObject_Key);
                Util.Log("m_iUpgradeID : " + m_iUpgradeID);
                Util.Log("m_byUpgrade_BuyType : " + m_byUpgrade_BuyType);
                Util.Log("m_sUpgrade_BuyValue : " + m_sUpgrade_BuyValue);
                Util.Log("m_i64HarvestTime : " + m_i64HarvestTime);
                Util.Log("m_i64TotalCoin : " + m_iTotalCoin);
                Util.Log("m_i64TotalGold : " + m_iTotalCandy);
                Util.Log("+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
            }

            // MEP_ATTRI upgrades the object, applies both currencies and checks the table upgrade
            // quest. BUILD_ATTRI also puts the object in building state and hides the collision
            // and selection overlays. Any other type does nothing on success.
            if (m_byInteriorType == (byte)(D_item_i_attribute.eGROUP.MEP_ATTRI))
            {
                BuildingMgr.Upgrade(m_iObject_Key, m_iUpgradeID);

                Global.m_MyInfo.SetCandy(m_iTotalCandy);
                Global.m_MyInfo.SetCoin(m_iTotalCoin);                 
                QuestMgr.Checking_Table_Upgrade();
            }
            else if (m_byInteriorType == (byte)(D_item_i_attribute.eGROUP.BUILD_ATTRI))
            {
                D_item_i_attribute._Data cInfo = csvLoader.m_item_i_attribute.GetData(m_iUpgradeID);

                BuildingMgr.Upgrade(m_iObject_Key, m_iUpgradeID);
                BuildingMgr.SetState(m_iObject_Key, eDbType.Coop, m_i64HarvestTime, eBS_ByServer._1_Building);
                CollisionTileMgr.Show( false );
                SelectMgr.Show(false);

                Global.m_MyInfo.SetCandy(m_iTotalCandy);
                Global.m_MyInfo.SetCoin(m_iTotalCoin);
            }
        }
        else if (byResult == (byte)eAnsCode.eNOT_EXIST_YOUR_COIN )
        {
            // Coin is synced to the server total before the coin popup.
            Global.m_MyInfo.SetCoin(m_iTotalCoin);
            MsgBox.Popup(70000000);
        }
        else if (byResult == (byte)eAnsCode.eNOT_EXIST_YOUR_CANDY )
        {
            // Candy is synced to the server total before the shortage popup.
            Global.m_MyInfo.SetCandy(m_iTotalCandy);
            MsgBox.Popup_NotEnough_Candy( 0 );
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, byResult);
        }
    }
}
//-------------------------------------------------------------

//-------------------------------------------------------------
// 기존 Limit Quest
//-------------------------------------------------------------
//-------------------------------------------------------------
// 소셜퀘스트
public class PK_CM_COMPLETE_ALWAYS_QUEST : PACKET
{    
	/// <summary>
	/// Filled from Global.m_MyUserIndex at construction, so an instance built before that index is
	/// set carries the old key.
	/// </summary>
	public CUserIndex cUserIdx     ;
	
	public byte byCompleteType     ;
    public int iQuestID            ;

    /// <summary>
    /// The caller must set byCompleteType and iQuestID before calling Send.
    /// </summary>
    public PK_CM_COMPLETE_ALWAYS_QUEST()
    {
		ptcl = 225;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );        
    }
    
    /// <summary>
    /// Writes user index, completion type and quest ID in that order. Logging happens after the
    /// data is written and before the packet is released.
    /// </summary>
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );                
        SetData( ref byCompleteType );
        SetData( ref iQuestID );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                "\n byCompleteType : " + byCompleteType +
                "\n iQuestID : " + iQuestID);
        }

		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_GET_NEW_ALWAYS_QUEST : PACKET
{    
	public CUserIndex cUserIdx     ;
    /// <summary>
    /// Allocated once per instance. Each Send overwrites its first four quest ID slots, so reusing
    /// an instance sends only the latest IDs.
    /// </summary>
    public CAlways_LimitQuest cIngQuest;

    public PK_CM_GET_NEW_ALWAYS_QUEST()
    {
		ptcl = 219;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );

        cIngQuest = new CAlways_LimitQuest();
    }
    
    /// <summary>
    /// An overload with four arguments rather than an override, so the parameterless Send does not
    /// fill these quest IDs. Slots 0 to 3 take main, A, B and C in that order.
    /// </summary>
    public void Send(int MainQuest, int SubQuest_A, int SubQuest_B, int SubQuest_C) 
    {	
		Initialize_REQ();
        cIngQuest.m_iIngQuestID[0] = MainQuest;
        cIngQuest.m_iIngQuestID[1] = SubQuest_A;
        cIngQuest.m_iIngQuestID[2] = SubQuest_B;
        cIngQuest.m_iIngQuestID[3] = SubQuest_C;

        SetData( ref cUserIdx );                
        SetData( ref cIngQuest );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                "\n cIngQuest : " + cIngQuest +
                "\n cIngQuest.m_iIngQuestID[0] : " + cIngQuest.m_iIngQuestID[0] +
                "\n cIngQuest.m_iIngQuestID[1] : " + cIngQuest.m_iIngQuestID[1] +
                "\n cIngQuest.m_iIngQuestID[2] : " + cIngQuest.m_iIngQuestID[2] +
                "\n cIngQuest.m_iIngQuestID[3] : " + cIngQuest.m_iIngQuestID[3] );
        }
		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_LOAD_ALWAYS_QUEST : PACKET
{    
    public CUserIndex cUserIdx     ;
	
    public PK_CM_LOAD_ALWAYS_QUEST()
    {
		// Request carrying only the user index.
		ptcl = 217;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() ");
        }
		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT : PACKET
{
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	
	public int	m_iQuestID		   ;//( cNtv2Value.vt_INT )
	/// <summary>
	/// Declared int despite its name, so SetData writes it with the int overload.
	/// </summary>
	public int	m_sCurCount		   ;

	public PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT()
    {
		ptcl = 221;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    /// <summary>
    /// Writes user index, quest ID and current count in that order.
    /// </summary>
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );
        SetData( ref m_iQuestID );
        SetData( ref m_sCurCount );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                "\n m_iQuestID : " + m_iQuestID +
                "\n m_sCurCount : " + m_sCurCount);
        }

		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_UPDATE_ALWAYS_QUEST_STATE : PACKET
{    
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	
	/// <summary>
	/// Sent between the user index and the quest ID.
	/// </summary>
	public byte byAllFlag          ;//( cNtv2Value.vt_BYTE )
    public int iQuestID            ;
    public byte byQuestState       ;//( cNtv2Value.vt_BYTE )

    public PK_CM_UPDATE_ALWAYS_QUEST_STATE()
    {
		ptcl = 223;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );        
    }
    
    /// <summary>
    /// Writes user index, all flag, quest ID and state in that order.
    /// </summary>
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );                
        SetData( ref byAllFlag );
        SetData( ref iQuestID );
        SetData( ref byQuestState );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                "\n byAllFlag : " + byAllFlag +
                "\n iQuestID : " + iQuestID +
                "\n byQuestState : " + byQuestState);
        }

		Release_REQ( ref NetMgr.m_pServer );
	}
}

/// <summary>
/// Request carrying only the user index.
/// </summary>
public class PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME : PACKET
{    
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	
	public PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME()
    {
		ptcl = 261;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() ");
        }
		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_USE_CANDY_END_ALWAYS_QUEST : PACKET
{
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	
    public int iQuestID            ;
    public byte byQuestState       ;//( cNtv2Value.vt_BYTE )

    public PK_CM_USE_CANDY_END_ALWAYS_QUEST()
    {
		ptcl = 227;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );        
    }
    
    /// <summary>
    /// Writes user index, quest ID and state in that order.
    /// </summary>
    public override void Send() 
    {	
		Initialize_REQ();
        SetData( ref cUserIdx );        
        SetData( ref iQuestID );        
        SetData( ref byQuestState );

        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                "\n iQuestID : " + iQuestID +
                "\n byQuestState : " + byQuestState);
        }

		Release_REQ( ref NetMgr.m_pServer );
	}
}
//-------------------------------------------------------------

//-------------------------------------------------------------
// Shop 
//-------------------------------------------------------------
public class PK_CM_BUY_DOLLAR_ITEM : PACKET
{    
	/// <summary>
	/// Shop purchase requests switch the loading indicator on in Send. Nothing in these classes
	/// switches it off.
	/// </summary>
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	public int iShopID			   ;//( cNtv2Value.vt_INT )
	
	public PK_CM_BUY_DOLLAR_ITEM()
    {
		ptcl = 114;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    /// <summary>
    /// Loading is shown before the packet is built. Unlike the etc-item request, this one does not
    /// call NetworkCheckingMgr.SetSendInfo.
    /// </summary>
    public override void Send() 
    {	
        UiMain.Show_Loading(true);

		Initialize_REQ();
        SetData( ref cUserIdx );
        SetData( ref iShopID  );
        
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " +
                 "\n iShopID : " + iShopID);
        }

		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_BUY_ETC_ITEM : PACKET
{
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	public int iShopID				;//( cNtv2Value.vt_INT )
	
	public PK_CM_BUY_ETC_ITEM()
    {
		ptcl = 76;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    public override void Send() 
    {	
        UiMain.Show_Loading(true);

		Initialize_REQ();
        SetData( ref cUserIdx );
        SetData( ref iShopID  );
        // Records ptcl with the network checker after the data is written and before the packet is
        // released.
        NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ( ref NetMgr.m_pServer );
	}
}
public class PK_CM_BUY_SECRET_RECIPE : PACKET
{
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	public int iItemID;//( cNtv2Value.vt_INT )
    public byte byChefID;
    public byte bySlotNumber;
    	
	/// <summary>
	/// Item, chef and slot start at 0, so a Send without setting them sends zeros.
	/// </summary>
	public PK_CM_BUY_SECRET_RECIPE()
    {
		ptcl = 106;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
        iItemID = 0;
        byChefID = 0;
        bySlotNumber = 0;
    }
    
    public override void Send() 
    {	
        UiMain.Show_Loading(true);

		Initialize_REQ();

        // Logs the user key before any SetData call, so the log appears even if writing fails
        // later.
        if (Util.IsLoging)
        {
            Util.Log("++++++++++++++++++++++PK_CM_BUY_SECRET_RECIPE+++++++++++++++++++++++");
            Util.Log("cUserIdx.m_UKey  : " + cUserIdx.m_UKey);
            Util.Log("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }

        SetData( ref cUserIdx );
        SetData( ref iItemID  );
        SetData( ref byChefID );
        SetData( ref bySlotNumber );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
//-------------------------------------------------------------

public class PK_CM_BUY_STORE : PACKET
{
    // CM
    public CUserIndex m_UserIdx ;//( cNtv2Value.vt_CURRENT )
    /// <summary>
    /// Allocated in the constructor so that SetData always has an object to write, even if the
    /// caller never fills it.
    /// </summary>
    public BaseTileInfo m_BaseTileInfo ;
    public int m_ProductID      ;//( cNtv2Value.vt_INT )
    /// <summary>
    /// Sets no ptcl. Each subclass sets it in its own constructor, which runs after this one, so
    /// building this base class directly leaves ptcl at its inherited value.
    /// </summary>
    public PK_CM_BUY_STORE()
    {
        m_UserIdx       = new CUserIndex();
        m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);

        m_BaseTileInfo = new BaseTileInfo();
    }

    /// <summary>
    /// Writes user index, tile info and product ID in that order. All five store subclasses share
    /// this layout.
    /// </summary>
    public override void Send()
    {
        UiMain.Show_Loading(true);
        Initialize_REQ();

        SetData(ref m_UserIdx);
        SetData(ref m_BaseTileInfo);
        SetData(ref m_ProductID);
        
        Release_REQ(ref NetMgr.m_pServer);
    }
}
/// <summary>
/// The store subclasses differ only in the protocol number their constructors assign.
/// </summary>
public class PK_CM_BUY_STORE_COOP : PK_CM_BUY_STORE
{
    public PK_CM_BUY_STORE_COOP() { ptcl = 53; }
}
public class PK_CM_BUY_STORE_FLOOR : PK_CM_BUY_STORE
{
    public PK_CM_BUY_STORE_FLOOR() { ptcl = 47; }
}
public class PK_CM_BUY_STORE_MEPA : PK_CM_BUY_STORE
{
    public PK_CM_BUY_STORE_MEPA() { ptcl = 55; }
}
public class PK_CM_BUY_STORE_NORMAL : PK_CM_BUY_STORE
{
    public PK_CM_BUY_STORE_NORMAL() { ptcl = 51; }
}
public class PK_CM_BUY_STORE_WALL : PK_CM_BUY_STORE
{
    public PK_CM_BUY_STORE_WALL() { ptcl = 49; }
}
//-------------------------------------------------------------
public class PK_CM_MANAGER_UPGRADE_GRADE : PACKET
{    
	public CUserIndex cUserIdx     ;//( cNtv2Value.vt_CURRENT )
	public int iManagerID        ;//( cNtv2Value.vt_INT )

	public PK_CM_MANAGER_UPGRADE_GRADE()
    {
		ptcl = 116;
		
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }
    
    /// <summary>
    /// Shows loading, writes user index and manager ID, then records ptcl with the network checker
    /// before the packet is released.
    /// </summary>
    public override void Send() 
    {	
        UiMain.Show_Loading(true);

		Initialize_REQ();
        SetData( ref cUserIdx );
        SetData( ref iManagerID );
        NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ( ref NetMgr.m_pServer );		
	}
}
//-------------------------------------------------------------
