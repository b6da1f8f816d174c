/*
 * Turns chef-related server replies into client state. Each constructor reads its fields in wire
 * order between Initialize_ANS and Release_ANS. Each Process logs when Util.IsLoging is set and
 * then stops on any result other than 1. Currency fields carry the new totals, which replace the
 * player's balances in Global.m_MyInfo rather than being added to them. The chef state list drives
 * a chain: in the player's own house it rebuilds owned chefs, records the highest-indexed one in
 * Global.m_Last_Get_Chef and requests menu state for each; the menu-state reply for that chef then
 * requests the store load, while a visit requests the store load at once.
 */
using System;
using UnityEngine;

// 쉐프 구매
public class PK_MC_BUY_CHEF : PACKET
{
    public byte     byResult;                           /// 응답코드 ~ EnAnsCode 참고
    public byte     byChefID;                           /// 쉐프ID
    public int      iTotalCoin;                         /// 반영된 코인(유저 보유 코인)
    public int      iTotalCandy;                        /// 반영된 캔디(유저 보유 캔디)
    public int      iTotalHeart;                        /// 반영된 하트(유저 보유 하트)
    public int      iTotalNewMepa;                      /// 반영된 NEW메파(유저 보유 NEW메파)

    /// <summary>
    /// Fields must be read in exactly the order the server writes them; moving any GetData call
    /// shifts every field after it.
    /// </summary>
    public PK_MC_BUY_CHEF(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        GetData(out iTotalHeart); 
        GetData(out iTotalNewMepa);
        
        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();

            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID =" + byChefID + "\n  iTotalCoin= " + iTotalCoin + "\n  iTotalCandy= " + iTotalCandy + "\n  iTotalHeart= " + iTotalHeart + "\n  iTotalNewMepa= " + iTotalNewMepa);
        }

        // Only result code 1 applies the purchase, and on any other code nothing below runs. The
        // totals then replace balances outright: owning 120 coins and receiving iTotalCoin 70
        // leaves 70, not 190.
        if (byResult != 1)
            return;


        // 각 재화 처리
        Global.m_MyInfo.SetCoin(iTotalCoin);
        Global.m_MyInfo.SetCandy(iTotalCandy);
        Global.m_MyInfo.SetHeartPoint(iTotalHeart);
        Global.m_MyInfo.Set_NewMepa(iTotalNewMepa);

        // 쉐프 구매 이벤트
        RecipeMgr.Receive_Buy_Chef(byChefID, true);

        // 퀘스트 체크
        QuestMgr.Checking_Chef_QuestCondition(byChefID);
    }
}

/// 쉐프메뉴레벨리스트
public class PK_MC_LOAD_CHEF_MENU_STATE : PACKET
{
    public byte    byResult;                    /// 응답코드 ~ EnAnsCode 참고
    public byte    byChefID;                    /// 쉐프ID
    /// <summary>
    /// Process treats slots 0 to 4 as the five regular menus and slot 5 as the secret menu.
    /// </summary>
    public int[]    iMenuExp = new int[6];      /// 1~6 쉐프 메뉴경험치

	public PK_MC_LOAD_CHEF_MENU_STATE(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        for (int i = 0; i < 6; i++)
            GetData(out iMenuExp[i]);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();

            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID " + byChefID);

            strLog = string.Empty;
            for (int i = 0; i < 6; i++)
                strLog += "[" + i + "]  iMenuExp =" + iMenuExp[i] + "\n";

            Util.Log(strLog);
        }

        if (byResult != 1)
            return;

        //--------------------------
        // State 처리

        for (Byte i = 0; i < 5; i++)
            RecipeMgr.Set_Cook_Exp(byChefID, i, iMenuExp[i]);

        // Slot 5 goes to the secret recipe on its own; PK_MC_MENU_UP_BONUS likewise treats menu
        // index 5 or above as the secret recipe.
        RecipeMgr.Set_Cook_Secret_Exp(byChefID, iMenuExp[5]);


        // PK_MC_LOAD_CHEF_STATE sets Global.m_Last_Get_Chef to the highest-indexed owned chef,
        // whose menu-state request is the last one it sends. Only the reply for that chef triggers
        // the store load, so the store load comes after that chef's menu data has been applied.
        if (Global.m_Last_Get_Chef == byChefID)
        {
            PK_CM_LOAD_STORE_MEPA packet = new PK_CM_LOAD_STORE_MEPA();
            packet.Send(1);
            packet = null;
        }
    }
}

/// 쉐프미션레벨리스트
public class PK_MC_LOAD_CHEF_MISSION_STATE : PACKET
{
    public byte    byResult;                    /// 응답코드 ~ EnAnsCode 참고
    public byte    byChefID;                    /// 쉐프ID
    public byte    byChefState;                 /// 0:무, 1:쉐프획득(결제성공), 2:쉐프완료
    public byte[]  byMissionOpen = new byte[2]; /// 0:무, 1:Open, 2:완료

	/// <summary>
	/// The two mission bytes come before byChefState on the wire, unlike the field declaration
	/// order; only the read order matters.
	/// </summary>
	public PK_MC_LOAD_CHEF_MISSION_STATE(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        GetData(out byMissionOpen[0]);
        GetData(out byMissionOpen[1]);
        GetData(out byChefState);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID " + byChefID + "\n  byMissionOpen[0] " + byMissionOpen[0] + "\n  byMissionOpen[1] " + byMissionOpen[1] + "\n  byChefState: " + byChefState);
        }

        if (byResult != 1)
            return;

        //---------------------------
        // byMissionOpen에 따라 미션을 모두 조작
        RecipeMgr.Receive_Load_Mission(byChefID, byMissionOpen[0], byMissionOpen[1]);
    }
}

/// 쉐프 상태 리스트
public class PK_MC_LOAD_CHEF_STATE : PACKET
{
    public byte	    byResult;                       /// 응답코드 ~ EnAnsCode 참고
    public byte[]   byChefState = new byte[20];     /// 쉐프상태 0획득안함, 1획득, 2은퇴

	public PK_MC_LOAD_CHEF_STATE(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        for (int i = 0; i < 20; i++)
            GetData(out byChefState[i]);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult));

            strLog = string.Empty;
            for (int i = 0; i < 20; i++)
                strLog += "chef id =" + i + "]  state =" + byChefState[i] + "-- \n";

            Util.Log(strLog);
        }

        if (byResult != 1)
            return;

        //--------------------------
        // 모든 쉐프를 List에 넣고 초기화 한다.

        byte Total_Saving_Chef = 0;

        // One pass covers all 20 chef slots. For example, states {1, 0, 2, 0, ...} in the player's
        // own house rebuild chefs 0 and 2 and leave m_Last_Get_Chef at 2, because later owned
        // slots overwrite earlier ones. Chef 2 is also added as retired, and Total_Saving_Chef
        // ends at 1. If no slot is 1 or 2, m_Last_Get_Chef keeps its previous value.
        for (Byte i = 0; i < 20; i++)
        {
            // 획득했다면 쉐프 데이터 생성
            if (Global.Get_IsMyHouse() && byChefState[i] >= 1)
            {
                // Passes false here, where PK_MC_BUY_CHEF passes true for a fresh purchase.
                RecipeMgr.Receive_Buy_Chef(i, false);

                // 마지막 획득한 쉐프
                Global.m_Last_Get_Chef = i;
            }

            // 은퇴한 쉐프 추가
            if (byChefState[i] == 2)
            {
                // 클라이언트에서는 명령할 db가 없으니 일단 여기서 리스트에 추가
                GuestMgr.Add_Chef(i);
                // Retired chefs are added to GuestMgr whether or not this is the player's own
                // house, but the count is handed on only in the own-house branch below. The byte
                // counter cannot exceed 20 here.
                Total_Saving_Chef++;
            }
        }

        //---------------------------------------
        // 도감용 저장하고 있던 쉐프와 해방한 쉐프의 카운트 넘김
        if (Global.Get_IsMyHouse())
        {
            // 도감용
            GotchaMgr.Set_Count_Of_Saving_Chef(Total_Saving_Chef, "packet");

            // Requests menu state for every owned or retired chef in ascending ID order; each
            // reply is handled by PK_MC_LOAD_CHEF_MENU_STATE.
            for (byte chef_id = 0; chef_id < 20; chef_id++)
            {
                // 쉐프 획득 및 해방
                if (byChefState[chef_id] >= 1)
                {
                    PK_CM_LOAD_CHEF_MENU_STATE packet = new PK_CM_LOAD_CHEF_MENU_STATE();
                    packet.byChefID = chef_id;
                    packet.Send();
                    packet = null;
                }

                // Retiured Chef Achievement
                if (Application.platform == RuntimePlatform.Android)
                {
                    // Achievements are reported only on Android and only for retired chefs whose
                    // ID matches one of the seven listed; any other retired ID reports nothing.
                    if (byChefState[chef_id] == 2)
                    {
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Mouse)
                            GooglePlayManager.Instance.achievement_Chef_Mouse_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Toucan)
                            GooglePlayManager.Instance.achievement_Chef_Toucan_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Lion)
                            GooglePlayManager.Instance.achievement_Chef_Lion_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Penguin)
                            GooglePlayManager.Instance.achievement_Chef_Penguin_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Rabbit)
                            GooglePlayManager.Instance.achievement_Chef_Rabbit_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Owl)
                            GooglePlayManager.Instance.achievement_Chef_Owl_Dishes();
                        if (chef_id == (byte)Chef_State_Data_Table._CHEF_ID.Cactus)
                            GooglePlayManager.Instance.achievement_Chef_Cactus_Dishes();
                    }
                }
            }

            // The candy passes of the missions of the chefs not hired yet.
            RecipeMgr.Send_Load_Mission();
        }
        else
        {
            // Visit에 들어갔을 때
            PK_CM_LOAD_STORE_MEPA packet = new PK_CM_LOAD_STORE_MEPA();
            // Outside the player's own house no chefs are rebuilt and no menu states are
            // requested, so the store load is requested here directly instead of after a
            // menu-state reply.
            packet.Send(1);
            packet = null;
        }
    }
}

/// 쉐프 메뉴를 만드는 중 빵~하면 보내주는 레벨, 레벨 보상
public class PK_MC_MENU_PASS_LEVEL : PACKET
{
    public byte    byResult;                    /// 응답코드 ~ EnAnsCode 참고
    public byte    byChefID;                    /// 쉐프ID
    public byte    byMenuIndex;                 /// index;
    public int     iMenuExp;                    /// 메뉴레벨
    public int     iTotalCoin;                  /// 반영된 코인(유저 보유 코인)
    public int     iTotalCandy;                 /// 반영된 캔디(유저 보유 캔디)
    public int     iTotalHeart;                 /// 반영된 하트(유저 보유 하트)

    public PK_MC_MENU_PASS_LEVEL(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        GetData(out byMenuIndex);
        GetData(out iMenuExp);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        GetData(out iTotalHeart); 

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();

            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID = " + byChefID + "\n  byMenuIndex = " + byMenuIndex + "\n  iMenuExp = " + iMenuExp + "\n  iTotalCoin = " + iTotalCoin + "\n  iTotalCandy = " + iTotalCandy + "\n  iTotalHeart = " + iTotalHeart);
        }

        // On success the three totals overwrite the balances, and RecipeMgr receives the menu's
        // experience value for byChefID and byMenuIndex.
        if (byResult != 1)
            return;

        //---------------------------------
        // 각 재화 처리
        Global.m_MyInfo.SetCoin(iTotalCoin);
        Global.m_MyInfo.SetCandy(iTotalCandy);
        Global.m_MyInfo.SetHeartPoint(iTotalHeart);


        //---------------------------------
        // 레시피 통과 초기화
        RecipeMgr.Receive_Pass_Recipe_Grade(byChefID, byMenuIndex, iMenuExp);
    }
}

// 쉐프메뉴업보상
public class PK_MC_MENU_UP_BONUS : PACKET
{
    public byte    byResult;                    /// 응답코드 ~ EnAnsCode 참고
    public byte    byChefID;                    /// 쉐프ID
    public byte    byMenuIndex;                 /// 쉐프메뉴
    public int     iBonusCoin;                  /// Bonus 코인
    public int     iBonusCandy;                 /// Bonus 캔디
    public int     iBonusHeart;                 /// Bonus 하트
    public int     iTotalCoin;                  /// 반영된 코인(유저 보유 코인)
    public int     iTotalCandy;                 /// 반영된 캔디(유저 보유 캔디)
    public int     iTotalHeart;                 /// 반영된 하트(유저 보유 하트)

    public PK_MC_MENU_UP_BONUS(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        GetData(out byMenuIndex);
        GetData(out iBonusCoin);
        GetData(out iBonusCandy); 
        GetData(out iBonusHeart);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        GetData(out iTotalHeart); 

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();

            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID = " + byChefID + "\n  byMenuIndex = " + byMenuIndex + "\n  iBonusCoin = " + iBonusCoin + "\n  iBonusCandy = " + iBonusCandy + "\n  iBonusHeart = " + iBonusHeart + "\n  iTotalCoin = " + iTotalCoin + "\n  iTotalCandy = " + iTotalCandy + "\n  iTotalHeart = " + iTotalHeart);
        }

        // The Bonus fields are the amounts granted and feed only the reward messages. The Total
        // fields are the balances after the bonus, and they are what gets stored.
        if (byResult != 1)
            return;


        // 각 재화 처리
        Global.m_MyInfo.SetCoin(iTotalCoin);
        Global.m_MyInfo.SetCandy(iTotalCandy);
        Global.m_MyInfo.SetHeartPoint(iTotalHeart);


        //---------------------------------
        // 마스터 했을 때
        ChefData chef_data = RecipeMgr.Get_Chef_by_ID(byChefID);

        RecipeData recipe_data;
        // Menu index 5 or above selects the secret recipe, matching slot 5 of
        // PK_MC_LOAD_CHEF_MENU_STATE, and 0 to 4 select regular recipes. A chef for byChefID must
        // already exist in RecipeMgr, because chef_data is dereferenced here.
        if (byMenuIndex >= 5)
            recipe_data = chef_data.Get_Recipe_Secret();
        else
            recipe_data = chef_data.Get_Recipe(byMenuIndex);

        // 보상 메세지 처리
        if (iBonusCoin > 0)
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Coin, iBonusCoin, false);

        // Reward messages are queued only for positive amounts, so a zero coin or candy bonus
        // shows nothing.
        if (iBonusCandy > 0)
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Candy, iBonusCandy, false);


        // 레시피 구매창 재오픈
        UiMain.Show(eUI.Info_Recipe, false);

        // 레시피 마스터 팝업 출력
        MsgMgr.AddMsg(eMsgType.RecipInfoPopup, recipe_data, byChefID, byMenuIndex);


        // 도감처리, 마스터 시크릿 처리
        if (chef_data.m_Is_Master_Recipe_Secret)
            GuestMgr.Add_Chef(byChefID);
    }
}

// 쉐프미션통과
public class PK_MC_PASS_CHEF_MISSION : PACKET
{
    public byte    byResult;                    /// 응답코드 ~ EnAnsCode 참고
    public byte    byChefID;                    /// 쉐프ID
    public byte    byMissionIndex;              /// index [0~1]
    /// <summary>
    /// The candy balance after the mission reward, stored as-is on success.
    /// </summary>
    public int     iTotalCandy;

	public PK_MC_PASS_CHEF_MISSION(ref PACKET data)
	{
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byChefID);
        GetData(out byMissionIndex); 
        GetData(out iTotalCandy);

        Release_ANS();
	}

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string strLog = GetType().ToString();
            Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)byResult) + "\n  byChefID: " + byChefID + "\n  byMissionIndex " + byMissionIndex + "\n  iTotalCandy " + iTotalCandy);
        }

        // Only candy changes on a mission pass; this reply carries no coin or heart values.
        if (byResult != 1)
            return;

        Global.m_MyInfo.SetCandy(iTotalCandy);

        RecipeMgr.Receive_Pass_Mission(byChefID, byMissionIndex);
    }
}
