/*
 * Binds keys to one-off game actions. On each call, Testing polls Util.__DebugKeyUp or
 * Util.__DebugKey per key and, on a hit, spawns or edits buildings, sets event globals, sends
 * packets or opens UI. Init must run first, because the Alpha1–Alpha4 and L branches call through
 * m_pGameMain, which only Init assigns. __Add_Building keeps at most one helper building through
 * m_BuildingData and removes the previous one before placing the next; Alpha7 also overwrites that
 * field. The __SocialPopup methods fill the social popup's bottom text from fixed remaining
 * values.
 */
using UnityEngine;

public static class __TestClass_miremex
{
    /// <summary>
    /// Assigned by Init from the scene object found by name, and null until then.
    /// </summary>
    static GameMain m_pGameMain = null;
    /// <summary>
    /// The last building made by __Add_Building, or the one Alpha7 fetched. A non-null value makes
    /// the next __Add_Building first remove the building registered under 999.
    /// </summary>
    static BuildingData m_BuildingData = null;
    static int m_cook = 40000000;
    /// <summary>
    /// Starts at 1 and rises by one on each Z, PageUp or PageDown press, so the friend entries
    /// PageUp and PageDown add get increasing IDs and nicknames, such as Nick1 and then Nick2.
    /// </summary>
    static int m_iValue = 1;


    public static void Init()
    {
        // Looks the object up only while the field is null, so repeated Init calls keep the first
        // component found.
        if (m_pGameMain == null)
            m_pGameMain = GameObject.Find("GameMain").GetComponent<GameMain>();
    }

    /// <summary>
    /// Places a building on the tile under the screen centre and forces it into the requested
    /// state; _pCoopState is used only in the Producing case.
    /// </summary>
    static void __Add_Building(BuildingType.eState _pState, eCoopState _pCoopState)
    {
        // Removes the previous helper building by its fixed index 999 before adding a new one, so
        // at most one exists at a time.
        if (m_BuildingData != null)
        {
            m_BuildingData = null;
            BuildingMgr.Remove(999, eDbType.Coop);
        }

        Point Index; Vector3 ScroPos;
        TileMgr.GetCenterIndex_byScreen(out Index, out ScroPos);
        // Registered under index 999 so that the removal above can find it on the next call.
        m_BuildingData = BuildingMgr.Add(30000009, ref Index, (byte)0, 999, (byte)3);
        // A local estimate of the current server time: the last server time plus the elapsed
        // ticks. The end times below are offsets from it, +2 for Building and +3 for Producing.
        long btime = Global.GetServerTime() + (long)Global.GetElpasedTick();
        switch (_pState)
        {
            case BuildingType.eState.Normal:
                {
                    m_BuildingData.Set_Info(0, 0, eBS_ByServer._0_Normal);
                }
                break;
            case BuildingType.eState.Building:
                {
                    // Ends two units after btime, with m_IsPause set on the building type.
                    m_BuildingData.Set_Info(0, (btime + 2), eBS_ByServer._1_Building);
                    m_BuildingData.m_BuildingType.m_IsPause = true;
                }
                break;
            case BuildingType.eState.Producing:
                {
                    m_BuildingData.Set_Info(0, (btime + 3), eBS_ByServer._2_Producing);
                    m_BuildingData.m_BuildingType.m_IsPause = true;
                    // The co-op state is set before the inner switch, so Request and Accept only
                    // add friend details on top of it; Request also shows the Req_Coop balloon.
                    m_BuildingData.Set_CoopState(_pCoopState);

                    switch (_pCoopState)
                    {
                        case eCoopState.Normal:
                            break;
                        case eCoopState.Request:
                            {
                                m_BuildingData.Set_FriendInfo(1, "_TEST_", 1);
                                m_BuildingData.Show_BalloonUI(eBUI_Type.Req_Coop, true);
                            }
                            break;
                        case eCoopState.Accept:
                            {
                                m_BuildingData.Set_FriendInfo(1, "_TEST_", 1);
                            }
                            break;
                    }

                }
                break;
            case BuildingType.eState.ProducingEnd:
                {
                    // ProducingEnd is set up by sending the Producing server state with an end
                    // time of 0 instead of a future time.
                    m_BuildingData.Set_Info(0, 0, eBS_ByServer._2_Producing);
                }
                break;
            case BuildingType.eState.Decay:
                {

                }
                break;
        }

    }

    /// <summary>
    /// Logs a tile limit for a square floor that is _Floor*7 tiles on each side.
    /// </summary>
    static void __Log_ABSize_byBoughtGlobe(int _Floor)
    {
        int GlobeItemID = Global.m_MyInfo.GetGlobeScaleID();
        D_item_sg_attribute._Data pData = csvLoader.m_item_sg_attribute.GetData(GlobeItemID);
        float Percent = 0.3f;
        if (pData != null)
        {
            // The globe item's Building_Count is read as tenths, so a count of 5 gives 0.5.
            // Without item data, the 0.3 default stays.
            Percent = pData.Building_Count * 0.1f;

            Util.LogError("Percent = " + Percent);
        }

        // For example, _Floor 2 gives 14*14 = 196 tiles; at 0.3 the limit is (int)58.8 = 58,
        // because the cast truncates toward zero.
        int _TotalTileSize = _Floor * 7 * (_Floor * 7);
        int _TileLimit = (int)(_TotalTileSize * Percent);

        Util.Log("Get_ABSize_Max --> Floor :" + _Floor + "-> TotalTileSize  :" + _TotalTileSize + ", limit% : " + _TileLimit);
    }

    static void Move_BuildingIndex_byDir(eDir _dir)
    {
    }

    /// <summary>
    /// Meant to run repeatedly. Each KeyUp branch fires once per key release, while Q and W use
    /// Util.__DebugKey instead.
    /// </summary>
    public static void Testing()
    {
        // Alpha1–Alpha4 create shop buildings from fixed item IDs through GameMain, so Init must
        // have run first.
        if (Util.__DebugKeyUp(KeyCode.Alpha1))
            m_pGameMain.Create_Building_From(60000000, eEnterType.Shop, 3);
        if (Util.__DebugKeyUp(KeyCode.Alpha2))
            m_pGameMain.Create_Building_From(60000001, eEnterType.Shop, 3);
        if (Util.__DebugKeyUp(KeyCode.Alpha3))
            m_pGameMain.Create_Building_From(60000006, eEnterType.Shop, 3);
        if (Util.__DebugKeyUp(KeyCode.Alpha4))
            m_pGameMain.Create_Building_From(60000081, eEnterType.Shop, 3);

        if (Util.__DebugKeyUp(KeyCode.Alpha5))
        {
            // Removes the building at index 15 of the Normal table.
            BuildingMgr.Remove(15, eDbType.Normal);
        }

        if (Util.__DebugKeyUp(KeyCode.Alpha6))
        {
            __Add_Building(BuildingType.eState.Producing, eCoopState.Normal);
        }
       
        if (Util.__DebugKeyUp(KeyCode.Alpha7))
        {
            // Takes the building IsExist returns for the Mepa table and restarts its production
            // with m_cook, ending two units after the local server-time estimate.
            m_BuildingData = BuildingMgr.IsExist(eDbType.Mepa);

            long Locale_time = (Global.GetServerTime() + (long)Global.GetElpasedTick());

            m_BuildingData.Set_Info(m_cook, Locale_time + 2, eBS_ByServer._2_Producing);
            m_BuildingData.m_BuildingType.m_IsPause = true;
        }


        if (Util.__DebugKeyUp(KeyCode.Alpha8))
        {
            UiBase pUiMain = UiMain.Get(eUI.UnderBt);
            pUiMain.VisitToFriend_byUKey(8);
        }


        if (Util.__DebugKeyUp(KeyCode.Alpha9))
        {
            Global.m_EventType      = 15;
            Global.m_EventRate      = 50;
            Global.m_EventRemainTime = 500;
        }
        if (Util.__DebugKeyUp(KeyCode.Alpha0))
        {
            Global.m_EventType = 50;
            Global.m_EventRate = 10;
            Global.Set_Buff_EndTime(Global.GetCurrentTime() + 1000);
        }

        if (Util.__DebugKeyUp(KeyCode.Z))
        {
            Global.m_HouseType = eHouseType.My;
            UiMain.Show(eUI.UserInfo1);
            UiMain.Show(eUI.MainBt1);
            UiMain.Show_DefaultUI(true);

            GetEffectMgr.Refresh_Destination();

            int _type = 0;
            // Increments the same counter PageUp and PageDown use for friend IDs, so each Z press
            // skips one ID there.
            ++m_iValue; // 여기서도 1씩증가

            // Reads element 0, so at least one production building must exist.
            GetEffectMgr.Create_1(BuildingMgr.m_Buildings_for_Production[0].GetPos(), _type, eDbType.Coop, (eGetEffectType)_type);
        }
        if (Util.__DebugKeyUp(KeyCode.X)) 
        {
            Global.m_HouseType = eHouseType.Other;
            UiMain.Show(eUI.UserInfo0);
            UiMain.Show(eUI.MainBt0);
            UiMain.Show_DefaultUI(true); ;

            GetEffectMgr.Refresh_Destination();

            Point _index; Vector3 _View_Center;
            TileMgr.GetCenterIndex_byScreen(out _index, out _View_Center);

            int _type = 6;

            // Effect type 6 is passed both as a raw int and cast to eGetEffectType.
            GetEffectMgr.Create_1(_View_Center, _type, eDbType.Coop, (eGetEffectType)_type);

            GetEffectMgr.Create_FlyingEffect_2(_type, eDbType.Coop, 10, (eGetEffectType)_type);
        }
        if (Util.__DebugKeyUp(KeyCode.C))
        {
            UiMain.Open_Social_Load_KakaoFriend();
        }
        if (Util.__DebugKeyUp(KeyCode.V))
        {
            int _Value = 0;
            // _Value counts only buildings that match and are clicked. With 10 idle Coop
            // buildings, the first 8 are clicked and the loop stops; entries that do not match are
            // not counted.
            for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
            {
                BuildingData _BuildingData = BuildingMgr.m_Buildings_for_Production[i];
                if (null != _BuildingData && _BuildingData.GetDbType() == eDbType.Coop && _BuildingData.GetState() == BuildingType.eState.Normal)
                {
                    _BuildingData.Click(false);
                    ++_Value;
                }

                if (_Value >= 8)
                    break;
            }
        }
        if (Util.__DebugKeyUp(KeyCode.B))
        {
            for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
            {
                BuildingData _BuildingData = BuildingMgr.m_Buildings_for_Production[i];
                // Clicks every Coop building whose production has ended, with no cap of 8 as in V.
                if (null != _BuildingData && _BuildingData.GetDbType() == eDbType.Coop && _BuildingData.GetState() == BuildingType.eState.ProducingEnd)
                {
                    _BuildingData.Click(false);
                }
            }
        }
        if (Util.__DebugKeyUp(KeyCode.N))
        {

            for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
            {
                BuildingData _BuildingData = BuildingMgr.m_Buildings_for_Production[i];
                if (null != _BuildingData && _BuildingData.GetDbType() == eDbType.Mepa)
                {
                    // Both checks run on the same building, so one press can call Button_CoopInfo
                    // on a Mepa building and also send its harvest.
                    if (_BuildingData.GetCoopState() == eCoopState.Request)
                    {
                        _BuildingData.m_BuildingType.Button_CoopInfo();
                    }

                    if (_BuildingData.GetState() == BuildingType.eState.ProducingEnd)
                    {
                        BuildingMgr.Send_Harvest(_BuildingData);
                    }
                }
            }
        }
        if (Util.__DebugKeyUp(KeyCode.M))
        {
            // Uses the recipe the food window has reserved; if the window is null, nothing is
            // sent.
            C_ui_food _Widow_food = (C_ui_food)UiMain.Get(eUI.Choice_Recipe);
            if (_Widow_food != null)
            {
                RecipeData _RecipeData = _Widow_food.m_Reserved_RecipeData;
                for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
                {
                    BuildingData _BuildingData = BuildingMgr.m_Buildings_for_Production[i];
                    // Sends one buy request per idle Mepa building, all for the same reserved
                    // recipe and index.
                    if (null != _BuildingData && _BuildingData.GetDbType() == eDbType.Mepa && _BuildingData.GetState() == BuildingType.eState.Normal)
                    {
                        BuildingMgr.Send_Buy_Recipe(_RecipeData.m_Attr.Chef_ID, _RecipeData.m_ID, _Widow_food.m_Reserved_Recipe_Index,_RecipeData.m_Grade, _BuildingData);
                    }
                }
            }

        }


        if (Util.__DebugKeyUp(KeyCode.A))
        {
            // Blocks the calling thread for 5000 ms.
            System.Threading.Thread.Sleep(5000);
        }
        if (Util.__DebugKeyUp(KeyCode.S))
        {
            PK_CM_TEST_PING pCmd = new PK_CM_TEST_PING();
            // Each press builds, sends and drops a new ping command with type 0.
            pCmd.byPingType     = 0;
            pCmd.Send();
            pCmd                = null;
        }

        if (Util.__DebugKeyUp(KeyCode.D))
        {
            Global.m_EventType = 10;
            Global.m_EventRemainTime = 1000;
            Global.m_EventRate = 50;

            // The new event values reach the shop list only if the renewal shop is showing; in
            // that case its event buff tab is selected again and the list is redrawn.
            if (UiMain.Get_IsShowing(eUI.Shop_Renewal))
            {
                C_ui_shop_new _Widow = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
                _Widow.Shop_EventBuff_Tab();
                _Widow.ShowScrollList();
            }
        }
        if (Util.__DebugKeyUp(KeyCode.F))
        {
            long servertime = Global.GetServerTime();
            Util.Log("server time : " + servertime);

            Global.m_EventType = 1215;
            Global.m_EventRemainTime = 1000;
            Global.m_EventRate = 30;

            if (UiMain.Get_IsShowing(eUI.Shop_Renewal))
            {
                C_ui_shop_new _Widow = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
                _Widow.Shop_EventBuff_Tab();
                _Widow.ShowScrollList();
            }
        }
        if (Util.__DebugKeyUp(KeyCode.G))
        {
            // G only redraws the shop with the event values already set.
            if (UiMain.Get_IsShowing(eUI.Shop_Renewal))
            {
                C_ui_shop_new _Widow = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
                _Widow.Shop_EventBuff_Tab();
                _Widow.ShowScrollList();
            }
        }
        if (Util.__DebugKeyUp(KeyCode.H))
        {
            Global.m_EventType = 1015;
            Global.m_EventRemainTime = 1000;
            Global.m_EventRate = 50;
        }
        if (Util.__DebugKeyUp(KeyCode.J))
        {
            Global.m_EventType = 50;
            Global.m_EventRemainTime = 500;
            Global.m_EventRate = 50;
        }

        if (Util.__DebugKeyUp(KeyCode.K))
        {
            PK_CM_UPDATE_TUTORIAL PKCmd = new PK_CM_UPDATE_TUTORIAL();

            
                PKCmd.byTutorialFlag = 0;
                // Fixed resource changes for the tutorial update, including a coin change of -32.
                PKCmd.iAddCoin = -32; PKCmd.iAddCandy = 10; PKCmd.iAddExp = 2; PKCmd.iAddPowder = 4;

            // Uses the tutorial building's tile index when TutorialMgr.IsmakeBuiling is true, and
            // otherwise the fixed tile (78, 72). The coordinates are narrowed to short.
            if (TutorialMgr.IsmakeBuiling)
            {
                PKCmd.cBaseInfo.m_byDir = 0;
                PKCmd.cBaseInfo.m_Item_ID = 30000009;
                PKCmd.cBaseInfo.m_sPosX = (short)TutorialMgr.m_BuildingData.GetIndex().x;
                PKCmd.cBaseInfo.m_sPosY = (short)TutorialMgr.m_BuildingData.GetIndex().y;
            }
            else
            {
                PKCmd.cBaseInfo.m_byDir = 0;
                PKCmd.cBaseInfo.m_Item_ID = 30000009;
                PKCmd.cBaseInfo.m_sPosX = 78;
                PKCmd.cBaseInfo.m_sPosY = 72;
            }


            PKCmd.Send();
            PKCmd = null;
        }
        if (Util.__DebugKeyUp(KeyCode.L))
        {
            // Sets the last connected account before logging out.
            Global.m_Last_Connected_Account = eLCA.facebook;
            m_pGameMain.OnLogOut(true);
        }
        if (Util.__DebugKey(KeyCode.Q))
        {
            int exp = Global.m_MyInfo.GetExp();
            exp -= 100;
            // Clamps at 1, so exp never drops below 1: from 50, subtracting 100 gives -50, and 1
            // is stored.
            if (exp < 1)
                exp = 1;
            Global.m_MyInfo.SetExp(exp);
        }
        if (Util.__DebugKey(KeyCode.W))
        {
            int exp = Global.m_MyInfo.GetExp();
            exp += 100;
            // Caps at 9999999: from 9999950, adding 100 gives 10000050, and 9999999 is stored.
            if (exp >= 9999999)
                exp = 9999999;
            Global.m_MyInfo.SetExp(exp);
        }

        if (Util.__DebugKeyUp(KeyCode.E))
        {
            UiMain.HideAll();
        }
        if (Util.__DebugKeyUp(KeyCode.R))
        {
            UiMain.Show_DefaultUI(true);
        }
        if (Util.__DebugKeyUp(KeyCode.T))
        {
            SocialTutorialMgr.Receive_Quest();
        }
        if (Util.__DebugKeyUp(KeyCode.Y))
        {
            for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
            {
                BuildingData _BuildingData = BuildingMgr.m_Buildings_for_Production[i];

                // Sends a fast harvest for every Mepa building, whatever its state.
                if (_BuildingData.GetDbType() == eDbType.Mepa)
                {
                    BuildingMgr.Send_Fast_Harvest(_BuildingData);
                }
            }
        }
        if (Util.__DebugKeyUp(KeyCode.U))
        {
            MsgMgr.AddMsg(eMsgType.CoopRejectPopup, "__REJECT__", 1);
        }
        if (Util.__DebugKeyUp(KeyCode.I))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.O))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.Space))
        {
            SocialTutorialMgr.Click_Button_Next();
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad0))
        {
            UiMain.Show_Quest(50010000, C_ui_quest.Quest_Ui_State.Quest_UI_First);
            QuestMgr.AddStandByQuest(50010000, 0);
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad1))
        {
            MsgBox.Popup("ExitPopup");
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad2))
        {
            UiMain.Show_Loading(false);
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad3))
        {
            UiMain.ShowLoadingBuy(true);
        }


        if (Util.__DebugKeyUp(KeyCode.Keypad4))
        {
            UiMain.ShowLoadingBuy(false);
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad5))
        {
            UiMain.Open_AccountFrom( eAccountOpenFrom.LevelUp);
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad6))
        {
            // In online mode it asks the server to add candy and coin; offline, it edits the local
            // player info directly.
            if (Global.__IsOnlineMode)
            {
                PK_CM_EVENT_UP_VALUE pCmd = new PK_CM_EVENT_UP_VALUE();

                pCmd.byEventType = (byte)0;
                pCmd.iAddCandy = 40;
                pCmd.iAddCoin = 200;

                pCmd.Send();
                pCmd = null;
            } 
            else
            { 
                // One local variable is reused for all four values: heart, powder, coin and candy
                // each rise by 100.
                int _HeartCount = Global.m_MyInfo.GetHeartPoint();
                _HeartCount += 100;
                Global.m_MyInfo.SetHeartPoint(_HeartCount);

                _HeartCount = Global.m_MyInfo.GetPowderPoint();
                _HeartCount += 100;
                Global.m_MyInfo.SetPowderPoint(_HeartCount);

                _HeartCount = Global.m_MyInfo.GetCoin();
                _HeartCount += 100;
                Global.m_MyInfo.SetCoin(_HeartCount);

                _HeartCount = Global.m_MyInfo.GetCandy();
                _HeartCount += 100;
                Global.m_MyInfo.SetCandy(_HeartCount);
            }
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad7))
        {
            Global.m_EventType = 1215;
            Global.m_EventRate = 25;
            Global.m_EventRemainTime = 30;
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad8))
        {
            Global.m_EventType = 1214;
            Global.m_EventRate = 10;
            Global.m_EventRemainTime = 50;
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad9))
        {
            Global.m_EventType = 15;
            Global.m_EventRate = 50;
            Global.m_EventRemainTime = 15;
        }
        if (Util.__DebugKeyUp(KeyCode.LeftArrow))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.RightArrow))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.UpArrow))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.DownArrow))
        {
        }
        if (Util.__DebugKeyUp(KeyCode.PageUp))
        {
            C_ui_social _Widow = (C_ui_social)UiMain.Get(eUI.SocialWindow);
            if (_Widow != null)
            {
                // Adds a friend entry with ID m_iValue and nickname "Nick" plus that ID, then
                // advances the counter; PageDown differs only by passing true.
                _Widow.Add_Kakao_Friend(m_iValue, "Nick" + m_iValue, false, string.Empty);
                ++m_iValue;
            }
        }
        if (Util.__DebugKeyUp(KeyCode.PageDown))
        {
            C_ui_social _Widow = (C_ui_social)UiMain.Get(eUI.SocialWindow);
            if (_Widow != null)
            {
                _Widow.Add_Kakao_Friend(m_iValue, "Nick" + m_iValue, true, string.Empty);
                ++m_iValue;
            }
        }
    }

    /// <summary>
    /// Shows and refreshes the social popup, then builds its bottom text from fixed remaining
    /// values; _test 0 forces the branch for a difference of zero or less.
    /// </summary>
    public static void __SocialPopup_REQ(int _test)
    {
        UiMain.Show(eUI.SocialPopup, true);
        UiMain.Refresh(eUI.SocialPopup);
        C_ui_socialPopup _Widow = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

        int _Remain_0 = 1539;
        int _Remain_1 = 1478;
        // 1539 - 1478 = 61, which takes the positive branch; _test 0 replaces it with -1.
        int _Remain_Sub = _Remain_0 - _Remain_1;

        if (_test == 0)
            _Remain_Sub = -1;

        string _Time00 = Global.Get_RemainTimeString_ByPercent(_Remain_0, true);
        string _Time01 = Global.Get_RemainTimeString_ByPercent(_Remain_1, true);
        string _TimeSub = Global.Get_RemainTimeString_ByPercent(_Remain_Sub, true);



        // The raw values and their time strings are logged only when Util.IsLoging is true.
        if (Util.IsLoging)
        {
            Util.Log("Remain=" + _Remain_0 + "/Coop=" + _Remain_1 + " Result = " + _Remain_Sub + "\nRemain=" + _Time00 + "/Coop=" + _Time01 + " Result = " + _TimeSub);
        }



        string _Str;
        // A difference of 0 or less picks the format with one time slot; otherwise the format also
        // shows the difference time. Both formats come from the common string table.
        if (_Remain_Sub <= 0)
        {
            _Remain_Sub = 0;
            // string.Format fills the placeholders in order: the remaining time, then 10, then
            // 100.
            _Str = string.Format(csvLoader.m_string_common.GetName(70000572), _Time00, 10, 100);
        }
        else
        {
            // Takes one more argument than the other branch: the difference time goes in second
            // place, before 10 and 100.
            _Str = string.Format(csvLoader.m_string_common.GetName(70000571), _Time00, _TimeSub, 10, 100);
        }

        _Widow.SetText_Bottom(_Str);
    }
    /// <summary>
    /// Follows the same flow as __SocialPopup_REQ, but with different string IDs and two more
    /// numeric arguments, 20 and 200.
    /// </summary>
    public static void __SocialPopup_ACCEPT(int _test)
    {
        UiMain.Show(eUI.SocialPopup, true);
        UiMain.Refresh(eUI.SocialPopup);
        C_ui_socialPopup _Widow = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

        int _Remain_0 = 1539;
        int _Remain_1 = 1478;
        int _Remain_Sub = _Remain_0 - _Remain_1;

        if (_test == 0)
            _Remain_Sub = -1;

        string _Time00 = Global.Get_RemainTimeString_ByPercent(_Remain_0, true);
        string _Time01 = Global.Get_RemainTimeString_ByPercent(_Remain_1, true);
        string _TimeSub = Global.Get_RemainTimeString_ByPercent(_Remain_Sub, true);


        if(Util.IsLoging)
        {
            Util.Log("Remain=" + _Remain_0 + "/Coop=" + _Remain_1 + " Result = " + _Remain_Sub + "\nRemain=" + _Time00 + "/Coop=" + _Time01 + " Result = " + _TimeSub);
        }



        string _Str;
        // As in __SocialPopup_REQ, _test 0 makes the difference -1 and selects this single-time
        // format.
        if (_Remain_Sub <= 0)
        {
       	     _Remain_Sub = 0;
            _Str = string.Format(csvLoader.m_string_common.GetName(70000574), _Time00 , 10, 100, 20, 200);
        }
        else
        {
            _Str = string.Format(csvLoader.m_string_common.GetName(70000573), _Time00, _TimeSub, 10, 100, 20, 200);
        }

        _Widow.SetText_Bottom(_Str);
    }
}
