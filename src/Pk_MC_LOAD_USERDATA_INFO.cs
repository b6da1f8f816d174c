using UnityEngine;

#if !DEBUG_OFF

public class PK_MC_LOAD_USERDATA_INFO : PACKET
{
    byte m_AnsCode;
    byte bySex_type;
    byte byAge;
    int m_Coin;
    int m_Candy;
    int m_PowderPoint;
    int m_MaxPowderPoint;
    int m_iNew_Mepa;
	int m_DecoPoint;
	int iHeart;
	int m_Exp;
    byte m_Level;

	int iManager_ID;
	long m_timeManagerMiddleTime;
	int m_iMiddleSumCoin;
	int m_iMiddleSumExp;
	long m_timeManagerHarvestTime;

	int m_BackImage;
	int m_BackMusic;
	int m_Globe;
    int m_GlobeScale;
    int iLastPos_UserUID;
    byte byStarPopUp_Flag;
    byte byMaxPowder_UpgradeCount;
    byte byOpening_Flag;
    byte byPicture_Flag;
    byte byTutorial_Flag;
    byte byShow_Picture_Flag;
    byte byFirst_Payment_Flag;
    byte byDailyEventCount;
    byte byRoseSendAble;
    int iRoseCount;
    int iSleepInviteCount;
    byte byAD_Colony_Count;
    byte byUnity_Ads_Count;
    public PK_MC_LOAD_USERDATA_INFO(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out bySex_type);
        GetData(out byAge);
        GetData(out m_Coin);
        GetData(out m_Candy);
        GetData(out m_PowderPoint);
        GetData(out m_MaxPowderPoint);
        GetData(out m_iNew_Mepa);
        GetData(out m_DecoPoint);
        GetData(out iHeart);
        GetData(out m_Exp);
        GetData(out m_Level);

        GetData(out iManager_ID);
        GetData(out m_timeManagerMiddleTime);
        GetData(out m_iMiddleSumCoin);
        GetData(out m_iMiddleSumExp);
        GetData(out m_timeManagerHarvestTime);

        GetData(out m_BackImage);
        GetData(out m_BackMusic);
        GetData(out m_Globe);
        GetData(out m_GlobeScale);
        GetData(out iLastPos_UserUID);
 
        GetData(out byStarPopUp_Flag);
        GetData(out byMaxPowder_UpgradeCount);
        GetData(out byOpening_Flag);
        GetData(out byPicture_Flag);
        GetData(out byTutorial_Flag);
        GetData(out byShow_Picture_Flag);
        GetData(out byFirst_Payment_Flag);

        GetData(out byDailyEventCount);
        GetData(out byRoseSendAble);
        GetData(out iRoseCount);

        iSleepInviteCount = 0;
        GetData(out iSleepInviteCount);

        GetData(out byAD_Colony_Count);
        GetData(out byUnity_Ads_Count);
        Release_ANS();
    }

    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        if(Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode= " + (eAnsCode)m_AnsCode
                    + "\n Level = " + m_Level
                    + ", Sex= " + bySex_type
                    + ", Age= " + byAge
                    + ", Coin = " + m_Coin
                    + ", m_Candy = " + m_Candy
                    + ", iHeart= " + iHeart
                    + ", Exp = " + m_Exp
                    + "\n MP/Max"
                    + "  (" + m_PowderPoint + "/" + m_MaxPowderPoint + ")"
                    + "\n m_DecoPoint = " + m_DecoPoint
                    + "\n BGI = " + m_BackImage
                    + "\n BGM = " + m_BackMusic
                    + "\n Globe = " + m_Globe
                    + "\n byStarPopUp_Flag = " + byStarPopUp_Flag
                    + "\n byMaxPowder_UpgradeCount = " + byMaxPowder_UpgradeCount
                    + "\n byOpening_Flag = " + byOpening_Flag
                    + "\n byShow_Picture_Flag = " + byShow_Picture_Flag
                    + "\n byTutorial_Flag = " + byTutorial_Flag
                    + "\n byDailyEventCount= " + byDailyEventCount
                    + "\n byPicture_Flag= " + byPicture_Flag
                    + "\n byRoseSendAble= " + byRoseSendAble
                    + "\n iRoseCount= " + iRoseCount
                    + "\n iSleepInviteCount= " + iSleepInviteCount
                    + "\n m_iNew_Mepa= " + m_iNew_Mepa
                    + "\n byAD_Colony_Count= " + byAD_Colony_Count
                    + "\n byUnity_Ads_Count= " + byUnity_Ads_Count
                );
        }

        eAnsCode eAC = (eAnsCode)m_AnsCode;
        if (eAC != eAnsCode.eSUCCESS)
        {
            if (eAC == eAnsCode.eFAIL_NOT_EXIST_USER)
            {
                //방문한 집이 삭제된 사용자일 경우
                if (Global.m_HouseType == CASH_SHOP_HOUSE_TYPE.VISIT_MY_HOME)
                {
                    string str = string.Format(csvLoader.m_string_common.GetName(73000122), 1225);
                    MsgBox.Popup(str, ePopupStyle.Close,OnExit);
                }
                else
                {
                    string str = string.Format(csvLoader.m_string_common.GetName(70000003), (byte)COMMON_STRING_TYPE.RECONNECT);
                    MsgBox.Popup(str, ePopupStyle.Close, OnReConnect);
                }
                return;
            }
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
            return;
        }

        //성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 
        //성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 성공 
        
        //해당 패킷이 한번이라도 성공했으면 재시도를 한계치까지 계속해보는 처리를 풀어준다.(정상 로딩 상태라는 뜻이니까)
        C_ui_loading_server Loading = (C_ui_loading_server)UiMain.Get(eUI.Loading);
        if (Loading != null)
        {
            Loading.m_CountOf_Try_Loading = 0;
        }
        
        //배경 처리 정리
        BG_EtcMgr.Load_Globe(m_Globe);		//지구본
		BG_EtcMgr.Load_BGI(m_BackImage);	//배경
		BG_EtcMgr.Load_BGM(m_BackMusic);	//사운드
		BG_EtcMgr.Play_BGM(true);


        Global.m_VisitUser.RoseNum = iRoseCount;
        Global.m_MyInfo.mRoseCount = iRoseCount;

        //자신의 집인 경우
        if (Global.Get_IsMyHouse() == true)
		{
            //로즈
            Global.m_MyInfo.mMyRoseCount = iRoseCount;
            if (byTutorial_Flag == 0)
            {
                Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;
            }
            else
            {
                Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_1_1;
            }

			Global.m_FriendPictureURLMgr.Add(Global.m_MyUserIndex.m_UKey, byPicture_Flag);

			Global.m_MyInfo.m_Sex = (eSex)bySex_type;
			Global.m_MyInfo.m_Age = (eAge)byAge;

			Global.m_MyInfo.SetCoin(m_Coin);
			Global.m_MyInfo.SetCandy(m_Candy);
			Global.m_MyInfo.SetExp_Init(m_Exp);
			Global.m_MyInfo.SetPowderPoint(m_PowderPoint);
			Global.m_MyInfo.SetPowderPoint_Max(m_MaxPowderPoint);
			Global.m_MyInfo.SetDecoPoint(m_DecoPoint);
			Global.m_MyInfo.SetHeartPoint(iHeart);

			Global.m_MyInfo.SetGlobe(m_Globe);
			Global.m_MyInfo.SetBackMusic(m_BackMusic);
			Global.m_MyInfo.SetBackImage(m_BackImage);
			Global.m_MyInfo.SetGlobeScaleID(m_GlobeScale);
            Global.m_MyInfo.Set_NewMepa(m_iNew_Mepa);

            if (byRoseSendAble == 0)
            {
                Global.m_MyInfo.mFreeRose = true;
            }
            else
            {
                Global.m_MyInfo.mFreeRose = false;
            }

            Global.m_MyInfo.byStarPopUp_Flag = byStarPopUp_Flag;
            for (int j = 0; j < Global.m_MyInfo.byStarPopUp_Flag; j++)
            {
                StarPopupMgr.Set((byte)j, true);
            }

            Global.m_MyInfo.byMaxPowder_UpgradeCount = byMaxPowder_UpgradeCount;
            Global.m_MyInfo.byOpening_Flag = byOpening_Flag;
            //아기 설정 온오프
            if (byShow_Picture_Flag == 1)
            {
                Global.m_Option._Push[9] = true;
            }
            else
            {
                Global.m_Option._Push[9] = false;
            }



            //매니저	
            Global.m_MyManagerInfo.SetManager_ID((int)iManager_ID);
            Global.m_MyManagerInfo.SettimeManagerMiddleTime(m_timeManagerMiddleTime);
            Global.m_MyManagerInfo.SettimeManagerHarvestTime(m_timeManagerHarvestTime);
            Global.m_MyManagerInfo.SetMiddleSumCoin(m_iMiddleSumCoin);
            Global.m_MyManagerInfo.SetMiddleSumExp(m_iMiddleSumExp);

            Global.m_UnityAdsCount = byUnity_Ads_Count;
            Global.m_AdColonyCount = byAD_Colony_Count;

            DailyEventMgr.m_byDailyEventCount = byDailyEventCount;


            PK_CM_ONCE_BUFFSYSTEM i = new PK_CM_ONCE_BUFFSYSTEM();
            i.Send();
            i = null;
        }//if( Global.Get_IsMyHouse() == true)
		else
		{
			Global.m_FriendPictureURLMgr.Reset();
			Global.m_FriendPictureURLMgr.Add(Global.m_VisitUser.UKey, byPicture_Flag);

			//방문한 집은 지구본 크기, level만..
			Global.m_VisitUser.GloveScale = m_GlobeScale;
			Global.m_VisitUser.Level = m_Level;
			UiMain.Refresh(eUI.UserInfo1);
            Global.SetNewFlag_Friend(Global.Get_VisitedUserKey(), 0);
            // 유저정보 확인
            Global.Send_Friend_BaseInfo(Global.Get_VisitedUserKey(), 0, eFBI_Flag.User_Main_Info);
		}

        BG_EtcMgr.Refresh_BGG_immediately(true, (int)eMasterLevel_Type.Not_Find);

        //레벨 리스트
        PK_CM_LOAD_FRIEND_LEVEL_LIST i_Lv = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
        i_Lv.Send(1);				//1page
        i_Lv = null;
        
        //상점
        PK_CM_LOAD_STORE_FLOOR item = new PK_CM_LOAD_STORE_FLOOR();
        item.Send(1);
        item = null;

    }

    void OnReConnect(bool _Is)
    {
        Global.m_Sent_FriendList_AtFirstTime = true;
        C_ui_underBt temp_ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
        temp_ui.VisitToFriend_byUKey(Global.m_MyUserIndex.m_UKey);
    }

    void OnExit(bool _Is)
    {
        Application.Quit();
    }


    void Send_SecretRecipe()
    {
        for (byte i = 0; i < (byte)eLevel_Unlock.CHEF_Max; i++)
        {
            PK_CM_LOAD_SECRET_RECIPE item = new PK_CM_LOAD_SECRET_RECIPE();
            item.byChefID =i;           
            item.Send();
            item = null;
        }

    }
}
#endif
