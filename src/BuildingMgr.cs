/*
 * Keeps the placed items of the current map in a static registry and drives the place, move, buy,
 * sell, harvest and produce flows around a single preview object. A placement starts with
 * Select_Preview, which edits a placed item and backs up its state, or with Add_Preview, which
 * builds a new item from the shop or inventory. The Modify_Preview and AutoChangeDir_Preview calls
 * then move it, and the Send_ methods either apply the result locally when offline or send a
 * packet, with Add_ByPreview or Cancel_Preview settling the preview. Add_Real and Remove_Real keep
 * m_Buildings, m_Buildings_for_Production, the tile map, way points and the running size total
 * m_ABSize in step. Initialize has to run first, because most methods read logging flags from
 * m_GameInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class BuildingMgr
{
    #region Member

    /// <summary>
    /// Supplies the _Log_BuildingMgr and _Log_AbSize flags. Initialize sets it, and most methods
    /// dereference it, so it has to be set before they run.
    /// </summary>
    private static GameInfo m_GameInfo                  = null;

    /// <summary>
    /// Direction of the item being edited, captured by Set_Preview together with the layer and fill
    /// size below. Cancel_Preview restores it and Send_Modify compares against it.
    /// </summary>
    private static eDir m_BackupDir;
    private static eLayerType m_BackupSort;
    private static TileFillSize m_BackupSize;
    /// <summary>
    /// True only while the preview came from the shop. It makes Add_ByPreview place the item and
    /// open a fresh preview of the same product, and it makes IsChangeScale report false.
    /// </summary>
    public static bool m_IsEnterFromShop                = false;
    /// <summary>
    /// Raised by Add_Real and Remove_Real when the production list changes; Update re-sorts balloon
    /// depth once and then lowers it.
    /// </summary>
    public static bool m_IsNeedSortingBalloonUI         = false;
    /// <summary>
    /// Each use post-increments it, handing out 1000, 1001, 1002 and so on, one per offline
    /// placement; nothing here resets it.
    /// </summary>
    private static int _Offline_BuildingTempUKey        = 1000;        // 오프라인 모드에서 설치할때 사용할 임의의 UKey 값

    /// <summary>
    /// Grid indexes of items placed from the shop, in placement order. Add_ByPreview uses the last
    /// two to choose where the next preview goes, and only Clear_History empties the list.
    /// </summary>
    private static List<Point> m_HistoryOfBuildingPos   = new List<Point>();
    #endregion


    #region Public - Static - Member

    /// <summary>
    /// Pairs a remaining time in whole seconds with a display name for one push notification slot.
    /// </summary>
    public struct stSecName         { public int _Sec; public string _Name; }


    public static BuildingData m_LatestClicked              = null;                 // 최근 Click 했던 대상.
    /// <summary>
    /// Every placed item of the map. Lookups take the first match, and Sorting_Balloon reorders
    /// this list.
    /// </summary>
    public static List<BuildingData> m_Buildings            = new List<BuildingData>();
    /// <summary>
    /// Subset of m_Buildings with db type Mepa, Coop or CfStore, in insertion order; the balloon,
    /// gauge, count and push methods iterate this list.
    /// </summary>
    public static List<BuildingData> m_Buildings_for_Production = new List<BuildingData>();
    /// <summary>
    /// The item being moved or placed. It is null when no placement is in progress, and most
    /// preview methods return early on null.
    /// </summary>
    public static BuildingData m_Preview                    = null;
    /// <summary>
    /// The placed item being edited; Set_Preview sets it and Cancel_Preview restores it. It is null
    /// for new items from Add_Preview, which makes Cancel_Preview release the preview instead.
    /// </summary>
    public static BuildingData m_Backup                     = null;
    /// <summary>
    /// Grid index of the edited item before editing; Send_Modify compares it with the preview to
    /// skip moves that changed nothing.
    /// </summary>
    private static Point m_BackupIndex                      = new Point();
    public static byte m_BackupScaleType                    = 0;
    private static List<CStoreFloorTile> m_TempFloorList    = new List<CStoreFloorTile>();

    /// <summary>
    /// Where the current preview came from; Send_By_FromWhere and Send_Buy_or_Move pick the buy,
    /// put-out or move path from it.
    /// </summary>
    public static eEnterType m_EnterFromWhere               = eEnterType.Play;
    /// <summary>
    /// False when an edited floor still carries other items. In that case Set_Preview leaves it in
    /// the lists and tile map, and Cancel_Preview does not add it back.
    /// </summary>
    public static bool m_IsEmptyOnSelectedFloor             = true;
    /// <summary>
    /// Running sum of GetSize().GetMultiple() over placed non-floor items, checked against
    /// Get_ABSize_Max before placing.
    /// </summary>
    public static int m_ABSize                              = 0;
    /// <summary>
    /// One slot per push type, indexed by casting ePushType, so the push types used must map to 0,
    /// 1 and 2.
    /// </summary>
    private static stSecName[] m_RS                         = new stSecName[3];
    #endregion

    #region public - Functions

    /// <summary>
    /// True whenever a preview exists, whether it is a new item or one being edited.
    /// </summary>
    public static bool IsSelected_Preview()
    {
        if (m_Preview == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the registered item whose root GameObject is _pObj. _CanEdit is true exactly when
    /// one is found; a null or unregistered object gives null and false.
    /// </summary>
    public static BuildingData IsSelectableObj( GameObject _pObj, out bool _CanEdit )
    {
        _CanEdit     = false;

        if (_pObj == null)
        {
            return null;
        }

        BuildingData pData = IsExist(_pObj);
        if (pData == null)
        {
            return null;
        }

        _CanEdit = true;
        return pData;
    }

    /// <summary>
    /// With an empty selected floor, the item is lifted out: it is removed from both lists, its
    /// tiles are emptied and, for non-floors, its size is subtracted from m_ABSize. Add_Real
    /// restores all of this when Cancel_Preview or Add_ByPreview puts the item back.
    /// </summary>
    private static void Set_Preview( BuildingData _pData )
    {
        if( m_IsEmptyOnSelectedFloor )
        {
            m_Buildings.Remove(_pData);
            m_Buildings_for_Production.Remove(_pData);
            TileMgr.Empty(_pData);
            eDbType DbType = _pData.GetDbType();
            if (DbType != eDbType.Floor)
            {
                Remove_ABSize(_pData.GetSize().GetMultiple());
            }
        }
            
        // Cancel_Preview restores the item from these values when the edit is abandoned.
        m_BackupIndex           = _pData.GetIndex();
        m_BackupScaleType       = _pData.GetScaleStep();
        m_BackupDir             = _pData.GetDirection();
        m_BackupSort            = _pData.GetLayerType();
        m_BackupSize            = _pData.GetTileFillSize();
        m_Backup                = _pData;

        m_Preview               = _pData;
        CollisionTileMgr.Refresh(ref _pData, m_IsEnterFromShop);
    }




    /// <summary>
    /// Entering edit from play resets the shop state. Only editable objects become the preview;
    /// Refresh_Preview then runs on the current m_Preview either way.
    /// </summary>
    public static void Select_Preview( BuildingData _pData, bool _CanEdit )
    {
        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("Select_Preview : _pData --> [" + _pData + "] CanEdit : " + _CanEdit);
        }

        if( _pData == null )
        {
            return;
        }

        m_IsEnterFromShop       = false;
        m_EnterFromWhere        = eEnterType.Play;

        if(_CanEdit)
        {
            // A floor counts as empty only if TileMgr reports nothing on it; every other type is
            // always lifted.
            if (_pData.GetDbType() == eDbType.Floor)
            {
                m_IsEmptyOnSelectedFloor = TileMgr.IsEmptyOnThisFloor(_pData);
            }
            else
            {
                m_IsEmptyOnSelectedFloor = true;
            }
            Set_Preview(_pData);
        }

        Refresh_Preview();
    }

    /// <summary>
    /// Builds a new preview with UKey 0 at _pt. A code whose value divided by 10000000 is 6
    /// (60000000 to 69999999) is a shop product code and is resolved to an item id through the shop
    /// attribute table. Any other code is used as the item id directly. An unknown product code
    /// logs an error and leaves the preview unchanged.
    /// </summary>
    public static void Add_Preview( int _Code, ref Point _pt, byte _dir, eEnterType _EnterType, byte _ScaleStep )
    {
        m_EnterFromWhere    = _EnterType;

        if( m_EnterFromWhere == eEnterType.Shop )
        {
            m_IsEnterFromShop   = true;
        }
        else
        {
            m_IsEnterFromShop   = false;
        }	    
        //ST_SHOP_RENEWAL_ATTRIBUTE.ItemID 활용하여 아이템코드로 변경

        int iItemCode = 0;
        if (_Code / 10000000 == 6) {
            D_shop_renewal_attribute._Data pData	= csvLoader.m_shop_renewal_attribute.GetData(_Code);

            if (pData == null) {
                Util.LogError("Add_Preview : not found productCode -> " + _Code);
                return;
            }
            iItemCode   = pData.ItemID;
        } else {
            iItemCode   = _Code;
        }
            
        BuildingData pSave  = new BuildingData(iItemCode, 0, _ScaleStep);
        // The original code is kept as the product code so that Add_ByPreview can open another
        // preview of the same product.
        pSave.SetProductCode(_Code);
        pSave.SetDir(_dir);
        pSave.SetIndex(ref _pt);


		
        m_Preview = pSave;
        Refresh_Preview();
    }

    /// <summary>
    /// Returns the last clicked item to its idle animation and forgets it; does nothing when none
    /// is recorded.
    /// </summary>
    public static void Release_LatestClickedBuilding()
    {
        if (m_LatestClicked == null)
        {
            return;
        }

        m_LatestClicked.Return_Ani();
        m_LatestClicked = null;
    }

    /// <summary>
    /// Hides, recomputes and reshows the collision tiles, then lifts the preview to UI layer 13,
    /// while placed items use 11. Requires a non-null m_Preview.
    /// </summary>
    public static void Refresh_Preview()
    {
        CollisionTileMgr.Show(false);
        CollisionTileMgr.Refresh(ref m_Preview, m_IsEnterFromShop);        // 콜리젼 Refresh 과정.
        CollisionTileMgr.Show(true);
        m_Preview.Set_UI_Layer(13);
        Release_LatestClickedBuilding();
    }

    /// <summary>
    /// Restores an edited item to its backed-up direction, scale and index, or releases a new
    /// item's preview. When the floor was not lifted, the item was never removed, so Add_Real is
    /// skipped.
    /// </summary>
    public static void Cancel_Preview()
    {
        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("Cancel_Preview ");
        }

        Release_LatestClickedBuilding();

        if (m_Preview == null)
        {
            return;
        }

        CollisionTileMgr.Show(false);

        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("Cancel_Preview : Backup --> [" + m_Backup + "]\n"
                + " m_IsEmptyOnSelectedFloor = " + m_IsEmptyOnSelectedFloor + "\n"
                + " m_BackupDir = " + m_BackupDir + "\n"
                + " m_BackupIndex x= " + m_BackupIndex.x + "/" + m_BackupIndex.y + "\n"
                + " m_BackupScaleType = " + m_BackupScaleType
                );
        }

        if (m_Backup == null)        
        {
            m_Preview.Release();
        }
        else
        {
            m_Backup.SetDir((byte)m_BackupDir);
            m_Backup.SetScaleStep(m_BackupScaleType);
            m_Backup.SetIndex(ref m_BackupIndex);
            m_Backup.Set_UI_Layer(11);
            // The way point is dropped here; Add_Real registers way buildings again when it runs.
            if (IsWayBuilding(m_Backup))
            {
                WayPtMgr.Remove(m_Backup);
            }
            if (m_IsEmptyOnSelectedFloor)
            {
                // Passing true keeps Add_Real from adding guests again for a Mepa that only
                // returns to its spot.
                Add_Real(ref m_Backup, true);
            }
            m_Backup = null;
        }
        
        m_Preview = null;
    
    }

    /// <summary>
    /// Moves the preview by grid index and then refreshes collision.
    /// </summary>
    private static void Modify_Preview( ref Point _pt )
    {
        if( m_Preview == null )
        {
            return;
        }

        m_Preview.SetIndex(ref _pt);
        CollisionTileMgr.Refresh(ref m_Preview, m_IsEnterFromShop);
    }

    /// <summary>
    /// With _Check_InGlobe, the world point is snapped to a grid index. Outside the grid, the call
    /// repeats with false, which parks the preview at index (-1,-1) and places it at the raw world
    /// position. Off the grid, floors stay at y 0 and other items not on the field rise to y 0.1.
    /// </summary>
    public static void Modify_Preview( ref Vector3 _v3, bool _Check_InGlobe )
    {
        if( m_Preview == null )
        {
            return;
        }

        

        if( _Check_InGlobe )
        {
            if( m_GameInfo._Log_BuildingMgr )
            {
                Util.Log("Modify_Preview() , _Check_InGlobe : -=-------  " + _Check_InGlobe);
            }


            Point pt;
            if (TileMgr.PosToIndex(ref _v3, out pt))
            {
                Modify_Preview(ref pt);
            }
            else
            {
                Modify_Preview(ref _v3, false);
            }
        }
        else
        {
            Point pt    = new Point(-1, -1);
            m_Preview.SetIndex(ref pt);
            _v3.y = 0;
            if (m_Preview.GetDbType() == eDbType.Floor)
            {
                _v3.y   = 0;
            }
            else if (!TileMgr.IsOn_TheField(m_Preview))
            {
                _v3.y   = 0.1f;
            }

            if (m_GameInfo._Log_BuildingMgr)
            {
                Util.LogV("Modify_Preview() , vec3 ", _v3);
            }

            m_Preview.SetPos(ref _v3);

            CollisionTileMgr.Refresh(ref m_Preview, m_IsEnterFromShop);

        }
    }

    /// <summary>
    /// Turns the preview to whatever direction AutoChangeDir picks and refreshes collision.
    /// </summary>
    public static void AutoChangeDir_Preview()
    {
        if( m_Preview == null )
        {
            return;
        }

        m_Preview.AutoChangeDir();
        CollisionTileMgr.Refresh(ref m_Preview, m_IsEnterFromShop);
    }


    /// <summary>
    /// Placement is allowed when FillCheck passes. For non-floors of a player at level 1 or higher,
    /// a failed check can still pass through FillCheck_OneSide. Returns false when there is no
    /// preview.
    /// </summary>
    public static bool Add_ByPreview_Check()
    {
        if (m_Preview == null)
        {
            return false;
        }

        bool Result = TileMgr.FillCheck(m_Preview);
        

        if (!Result &&
             m_Preview.GetDbType() != eDbType.Floor &&
             Global.m_MyInfo.GetLevel() >= 1)
        {
            // 가구의 한쪽면이 바닥에만 맞닿아 있고 바닥 이외에 설치된것이 없는 경우라면 TMap에 추가 가능하도록 처리
            bool Result1 = TileMgr.FillCheck_OneSide(m_Preview);
            Result = Result1;
        }

        if (Util.IsLoging)
        {
            Util.Log("=Add_ByPreview_Check name :" + m_Preview.m_GO_Building.name + "=========TileMgr.FillCheck :: " + Result);
        }
        return Result;
    }

    /// <summary>
    /// Applies the server's answer to a buy: it stamps the server UKey and build finish time on the
    /// preview and spawns exp and MP bag effects when those values are positive. It then places the
    /// item through Add_ByPreview and refreshes the size counter of the edit UI. With no preview it
    /// does nothing and returns false.
    /// </summary>
    public static bool Add_ByPreviewByServer( int _Ukey, long _BuildingFinishTime, eBS_ByServer _BuildingState, int _GetExp, int _GetDecoPoint, int _Get_Mp_Bag )
    {
        if (m_Preview == null)
        {
            if (Util.IsLoging)
            {
                Util.Log("Add_ByPreviewByServer() m_Preview == null");
            }
            return false;
        }

        if (Util.IsLoging)
        {
            Util.Log("Add_ByPreviewByServer UKey " + _Ukey + ", GetDbType :" + m_Preview.GetDbType());
        }

        m_Preview.SetUKey(_Ukey);
        m_Preview.Set_Info(0, _BuildingFinishTime, _BuildingState);
        m_Preview.Set_CoopState(eCoopState.Normal);
        m_Preview.Initialize_FriendInfo();


        // The position is captured before Add_ByPreview, which may replace m_Preview with a new
        // preview.
        Vector3 pos = m_Preview.m_GO_Building.transform.localPosition;
        {
            if( _GetExp > 0)
            {
                GetEffectMgr.Create_1(pos, _Ukey, m_Preview.GetDbType(), eGetEffectType.Exp);
            }

            if( _Get_Mp_Bag > 0)
            {
                GetEffectMgr.Create_1(pos, _Ukey, m_Preview.GetDbType(), eGetEffectType.MP_Bag);
            }
        }

        GetEffectMgr.Create_FlyingEffect_2(_Ukey, m_Preview.GetDbType(), _GetExp, _GetDecoPoint, _Get_Mp_Bag);
        GetEffectMgr.Create_UI_Effect( m_Preview.GetPos(), eBE_Type._Buy_Building );
        Add_ByPreview();


        C_ui_edit Edit                          = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);
        if (Edit != null)
        {
            Edit.Refresh_Size(false);
        }

        return true;
    }
    
    /// <summary>
    /// Commits the preview. From the shop, it places the item without the moving flag, runs
    /// placement quest checks and at once opens a new preview of the same product, direction and
    /// scale step 3 at the next free index, so buying can repeat. Otherwise it places the item as a
    /// move and ends placement. Both paths hide the loading UI.
    /// </summary>
    public static void Add_ByPreview()
    {
        if (m_IsEnterFromShop)
        {
            Point pt      = new Point();
            pt.x = m_Preview.GetIndex().x;
            pt.y = m_Preview.GetIndex().y;

            m_HistoryOfBuildingPos.Add(pt);

            Add_Real(ref m_Preview, false);                                             // 설치 실행.
            m_Preview.Return_Ani();

            // Read before m_Preview is cleared and replaced below.
            int iProductCode    = m_Preview.GetProductCode();
            int iItemCode       = m_Preview.GetItemCode();
            byte iDirection     = (byte)m_Preview.GetDirection();
            
            QuestMgr.Checking_Object_Placement(iItemCode);
            QuestMgr.Checking_Functionality_Object_Placement(iItemCode);
            QuestMgr.Checking_Deco_Object_Placement(iItemCode);
            QuestMgr.Checking_Exterior_Object_Placement(iItemCode);

            m_Preview = null;
            m_Backup  = null;

            // m_EnterFromWhere is still Shop, so Add_Preview keeps m_IsEnterFromShop true and the
            // next commit takes this path again.
            Add_Preview(iProductCode, ref pt, iDirection,m_EnterFromWhere,3);

            //이전에 놓인 건물 위치 가져와서 다음 신규로 놓을 건물 위치 정하기
            Point pt2;
            int nPrevBuildingCount  = m_HistoryOfBuildingPos.Count;

            // With two or more recorded positions, the next spot follows the last two placements:
            // history (3,4),(5,4) passes Before2 (3,4) and Before1 (5,4). With one or none, the
            // search runs to the right.
            if (nPrevBuildingCount  > 1)
            {
                Point Before1   = m_HistoryOfBuildingPos[nPrevBuildingCount - 1];
                Point Before2   = m_HistoryOfBuildingPos[nPrevBuildingCount - 2];

                if (Util.IsLoging)
                {
                    Util.LogP("====== before1,", Before1);
                    Util.LogP("====== before2,", Before2);
                }

                TileMgr.GetEmptyIndexByPrevBuildingPos(m_Preview, Before2, Before1, out pt2);
            }
            else
            {
                TileMgr.GetEmptyIndex(m_Preview, out pt2, eDir.Right);                          // 자동으로 이동할 새로운 위치 획득
            }
                                                                                    

            m_Preview.SetIndex(ref pt2);
            Refresh_Preview();                                                              // 아이템 옮기기 시작.
        }
        else
        {
            Add_Real(ref m_Preview, true);
            m_Preview = null;
            m_Backup  = null;
            CollisionTileMgr.Show(false);
        }

        UiMain.Show_Loading(false);
    }

    /// <summary>
    /// Empties the shop placement history, so the next placement searches to the right again.
    /// </summary>
    public static void Clear_History()
    {
        m_HistoryOfBuildingPos.Clear();
    }

    /// <summary>
    /// Offline, production ends at server time plus elapsed tick plus the item's Harvest_Time, for
    /// example 1000 + 20 + 300 = 1320, and nothing is sent. Online, tutorial players go through the
    /// tutorial step; everyone else sends the candy or the store activation packet, chosen by
    /// _ByCandy.
    /// </summary>
    public static void Send_StartProducing( BuildingData _data, bool _ByCandy )
    {
        if (Global.__IsOnlineMode == false)
        {
            D_item_i_attribute._Data pData = csvLoader.m_item_i_attribute.GetData(_data.GetItemCode());
            long time = Global.GetServerTime() + (long)Global.GetElpasedTick();
            time += pData.Harvest_Time;
            _data.m_BuildingType.Start_Producing(time);
            return;
        }

        if (Global.m_MyInfo.IsTutorial() == true)                               // Tutorial
        {
            TutorialMgr.Process_eStep_6_1(ref _data);
        }
        else
        {
            if (_ByCandy)
            {
                PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT p  = new PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT();
                p.iCoopObject_Key                           = _data.GetUKey();
                p.cBaseInfo.SetBy(ref _data);
                p.Send();
                p = null;
            }
            else
            {
                PK_CM_ACTIVE_STORE_COOP_OBJECT p2  = new PK_CM_ACTIVE_STORE_COOP_OBJECT();
                p2.m_UKey                                      = _data.GetUKey();
                p2.cBaseInfo.SetBy(ref _data);
                p2.Send();
                p2 = null;
            }
        }
    }

    /// <summary>
    /// Offline and in tutorial steps 3_1 and 7_5, the harvest is resolved locally: the tutorial
    /// advances and coin and exp, plus powder for other types, are added to the player. Coop and
    /// Coop_Only_Buddy items read rewards from the item table and get a next finish of now plus
    /// Harvest_Time. Others read the cook table by cook id and pass friend status when the coop
    /// state is Accept. Online, a harvest packet is sent.
    /// </summary>
    public static void Send_Harvest( BuildingData _BD )
    {
        if (Global.__IsOnlineMode == false
            || TutorialMgr.IsSameStep(eTutorialStep.eStep_3_1)
            || TutorialMgr.IsSameStep(eTutorialStep.eStep_7_5)
            )
        {
            TutorialMgr.NextTutorialStep();
            long time   = Global.GetServerTime() + (long)Global.GetElpasedTick();

            eSocialType SocialType  = _BD.GetSocialType();
            if ((SocialType == eSocialType.Coop)
                || (SocialType == eSocialType.Coop_Only_Buddy)
                )
            {
                int Code    = _BD.GetItemCode();
                D_item_i_attribute._Data data   = csvLoader.m_item_i_attribute.GetData(Code);
                time          += data.Harvest_Time;
                _BD.Receive_Harvest( time,
                    (int)data.Harvest_Get_Coin,
                    (int)data.Harvest_Get_Exp,
                    1,
                    0,
                    0,
                    false,
                    0,                
                    0
                    );

                Global.m_MyInfo.SetExp( Global.m_MyInfo.GetExp() + data.Harvest_Get_Exp );
                Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + data.Harvest_Get_Coin );
            }
            else
            {
                if (Util.IsLoging)
                {
                    Util.Log("_data.m_BuildingType.m_CookID : " + _BD.m_BuildingType.m_Cook_ID);
                }

                D_cook_attribute._Data data = csvLoader.m_cook_attribute.GetData(_BD.m_BuildingType.m_Cook_ID);

                bool IsFriend = _BD.GetCoopState() == eCoopState.Accept ? true : false;
                byte nGrade     = _BD.m_BuildingType.m_Cook_Grade;
                _BD.Receive_Harvest(time,
                    (int)data.Harvest_Get_Coin,
                    (int)data.Harvest_Get_Exp,
                    (int)data.Harvest_Get_Candy,
                    (int)data.Harvest_Get_Powder,
                    0,
                    IsFriend,
                    0,
                    0
                    );

                Global.m_MyInfo.SetExp( Global.m_MyInfo.GetExp() + data.Harvest_Get_Exp );
                Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + data.Harvest_Get_Coin );
                Global.m_MyInfo.SetPowderPoint(Global.m_MyInfo.GetPowderPoint() + data.Harvest_Get_Powder);
            }
        }
        else
        {
            SendPacket_Harvest_Building_BySort p  = new SendPacket_Harvest_Building_BySort(ref _BD);
            p.DoSomething();
            p = null;
        }
    }
    /// <summary>
    /// Offline, the sale plays a flying effect and removes the item at once. Online, it sends the
    /// sell packet and shows loading.
    /// </summary>
    public static void Send_Sell( BuildingData _pData )
    {
        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("Send_Sell");
        }

        if (Global.__IsOnlineMode == false)
        {
            GetEffectMgr.Create_FlyingEffect_2(_pData.GetUKey(), _pData.GetDbType(), 123, 4567, 1, 234567, 0, 0, 0);
            Remove(_pData.GetUKey(), _pData.GetDbType());
            return;
        }

        SendPacket_Sell_Building_BySort p  = new SendPacket_Sell_Building_BySort(ref _pData);
        p.DoSomething();
        p = null;
        UiMain.Show_Loading(true);
    }

    /// <summary>
    /// Play sends a move. Shop and inventory entries must first pass Inspect_Installing, which pops
    /// up the reason and sends nothing on failure. Other enter types do nothing.
    /// </summary>
    public static void Send_By_FromWhere()
    {
        switch (m_EnterFromWhere)
        {
            case eEnterType.Play:
                Send_Modify();
                break;

            case eEnterType.Shop:
                {
                    BuildingData pBD    = m_Preview;
                    bool Is             = Inspect_Installing(pBD);
                    if (Is)
                    {
                        Send_Buy_Building();
                    }
                }
                break;

            case eEnterType.Inventory:
                {
                    BuildingData pBD    = m_Preview;
                    bool Is             = Inspect_Installing(pBD);
                    if (Is)
                    {
                        Send_Put_Out_Building();
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Offline, the inventory item gets the next temporary UKey and is committed through the move
    /// path of Add_ByPreview. Online, it sends the inventory output packet with the preview's tile
    /// info and scale step.
    /// </summary>
    public static void Send_Put_Out_Building()
    {
        if (Global.__IsOnlineMode == false)
        {
            m_Preview.SetUKey(_Offline_BuildingTempUKey++);
            Add_ByPreview();
            return;
        }

        D_item_i_attribute._Data pData  = csvLoader.m_item_i_attribute.GetData(m_Preview.GetItemCode());

        BaseTileInfo baseTile   = new BaseTileInfo();
        baseTile.SetBy(ref m_Preview);

        // Items whose DB_Type is 3 or 4 send 0; all others send 1.
        byte bIsUniqueQPos = 1;

        if (m_Preview.m_pItemData.DB_Type == 3
            ||  m_Preview.m_pItemData.DB_Type == 4
            )
        {
            bIsUniqueQPos = 0;
        }
        PacketSendMgr.Send_PK_CM_INVEN_INTERIOR_OUTPUT(Global.m_MyInfo.SendInvenKey, pData.DB_Type, bIsUniqueQPos, m_Preview.GetScaleStep(), ref baseTile);
    }

    /// <summary>
    /// Offline buy: only a shop preview that passes Inspect_Installing is bought, with a new
    /// temporary UKey and a build finish of now plus Building_Time. A failed check leaves the
    /// preview in place. Previews not from the shop are committed as moves.
    /// </summary>
    private static void __Offline_Buy_Or_Move()
    {
        if (m_IsEnterFromShop)
        {
            BuildingData pBD    = m_Preview;

            bool Is             = Inspect_Installing(pBD);
            if (Is)
            {
                m_Preview.SetUKey(_Offline_BuildingTempUKey++);

                D_item_i_attribute._Data pData  = csvLoader.m_item_i_attribute.GetData(pBD.GetItemCode());
                // Server time 1000, elapsed 20 and Building_Time 60 give 1080; HarvestTime adds
                // Harvest_Time on top.
                long BuildingTime               = Global.GetServerTime() + (long)Global.GetElpasedTick() + pData.Building_Time;
                long HarvestTime                = BuildingTime + pData.Harvest_Time;
                if (m_GameInfo._Log_BuildingMgr)
                {
                    Util.Log("Offline -- Send_Buy_or_Move \n"                    
                        + " code : " + pBD.GetItemCode() + "\n"
                        + " buildingTme  : " + pData.Building_Time + "\n"
                        + " harvestTime :" + pData.Harvest_Time + "\n"
                        + " totalHarvestTime :" + HarvestTime + "\n"
                        + " _BuildingFinishTime:" + HarvestTime                        
                        + "\n CurrentTick :" + Global.GetElpasedTick()
                    );
                }
                Add_ByPreviewByServer(pBD.GetUKey(), BuildingTime, eBS_ByServer._1_Building, 111, 222, 333);
            }
        }
        else
        {
            Add_ByPreview();
        }
    }
    /// <summary>
    /// Offline, play and shop entries go through __Offline_Buy_Or_Move and inventory entries
    /// through Send_Put_Out_Building. Online, tutorial step 5_4 is handled by the tutorial alone,
    /// and every other case dispatches by entry point.
    /// </summary>
    public static void Send_Buy_or_Move()
    {
        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("Send_Buy_or_Move()");
        }
        if (Global.__IsOnlineMode == false)
        {
            switch (m_EnterFromWhere)
            {
                case eEnterType.Play:
                case eEnterType.Shop:
                    __Offline_Buy_Or_Move();
                    break;

                case eEnterType.Inventory:
                    Send_Put_Out_Building();
                    break;
            }
            return;
        }

        if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_4))
        {
            TutorialMgr.Process_eStep_5_4();
            return;
        }
        Send_By_FromWhere();

    }

    /// <summary>
    /// Sends the buy packet for the preview and shows loading; the preview stays in place while the
    /// request is out.
    /// </summary>
    private static void Send_Buy_Building()
    {
        SendPacket_Buy_Building_BySort p  = new SendPacket_Buy_Building_BySort(ref m_Preview);
        p.DoSomething();
        p = null;
        UiMain.Show_Loading(true);
    }



    /// <summary>
    /// Online, an edit that left direction, index and scale unchanged is simply cancelled.
    /// Otherwise UKey, type, tile info and the scale flag are read first, because Cancel_Preview
    /// below nulls m_Preview and puts the backup back. The move packet then carries the item found
    /// again by UKey, together with the new tile info. Offline, the preview is committed directly.
    /// </summary>
    public static void Send_Modify()
    {
        if (Global.__IsOnlineMode == false)
        {
            Add_ByPreview();
            return;
        }

        if( m_Backup != null )
        {
            if (m_Preview.GetDirection() == m_BackupDir &&
                m_Preview.GetIndex() == m_BackupIndex &&
                m_Preview.GetScaleStep() == m_BackupScaleType)
            {
                // Nothing moved, so the backup is put back and no packet is sent.
                Cancel_Preview();
                if (m_GameInfo._Log_BuildingMgr)
                {
                    Util.Log("==============Same!!  Pos n Dir  --> so don't send Move Packet");
                }
                return;
            }
        }



        int Ukey                = m_Preview.GetUKey();
        eDbType DbType          = m_Preview.GetDbType();
        BaseTileInfo baseTile   = new BaseTileInfo();
        baseTile.SetBy(ref m_Preview);

        byte ByScale            = 0;                        //0이면 확대아님, 1이면 확대.
        if (IsChangeScale())
        {
            ByScale     = 1;
        }

        byte ScaleStep         = m_Preview.GetScaleStep();

        // IsChangeScale was evaluated above because it reads m_Preview, which is null after this
        // call.
        Cancel_Preview();

        // A target index with x or y at 0 or below, such as the (-1,-1) that Modify_Preview sets
        // off the grid, shows a popup and sends nothing. The restore done by Cancel_Preview
        // stands.
        if( baseTile.m_sPosX <= 0 || baseTile.m_sPosY <= 0)
        {
            MsgBox.Popup(70000002);
            return;
        }

        
        BuildingData pData      = IsExist(Ukey, DbType);

        SendPacket_Move_Building_BySort p  = new SendPacket_Move_Building_BySort(ref pData, ref baseTile, ByScale, ScaleStep);
        p.DoSomething();
        p = null;
        baseTile = null;
        UiMain.Show_Loading(true);
    }


    /// <summary>
    /// Offline and in tutorial step 2_4, the recipe starts locally and Buy_Value coins are
    /// deducted. The finish is now plus the item's and the cook's Harvest_Time, for example 1000 +
    /// 20 + 300 + 120 = 1440. In the tutorial, the finish is start plus 2 and the item is paused.
    /// Online, it sends the cooking packet with tile info, chef, menu, grade and slot.
    /// </summary>
    public static void Send_Buy_Recipe(byte _Chef_ID, int _Cook_ID, byte _Cook_Index, byte _Cook_Grade, BuildingData _Data)
    {
        D_cook_attribute._Data data        = csvLoader.m_cook_attribute.GetData(_Cook_ID);


        if (Global.__IsOnlineMode == false || TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4))
        {
            D_item_i_attribute._Data pData  = csvLoader.m_item_i_attribute.GetData(_Data.GetItemCode());
            long startTime      = Global.GetServerTime() + (long)Global.GetElpasedTick();
            long HarvestTime    = startTime + pData.Harvest_Time + data.Harvest_Time;

            if (m_GameInfo._Log_BuildingMgr)
            {
                Util.Log("Send_Buy_Menu\n"
                    + "startTime : " + startTime + "\n"
                    + "HarvestTime :" + HarvestTime + "\n"
                    + "MenuHarvestTime: " + data.Harvest_Time + "\n"
                    + "Current :" + Global.GetElpasedTick() 
                    );
            }

            if (TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4))
            {
                _Data.Set_Info(_Cook_ID, startTime + 2, eBS_ByServer._2_Producing);     // Tutorial
                _Data.m_BuildingType.m_IsPause = true;
            }
            else
            {
                _Data.Set_Info(_Cook_ID, HarvestTime, eBS_ByServer._2_Producing);
            }
            _Data.Set_CoopState(eCoopState.Normal);
            _Data.Initialize_FriendInfo();
            int nCoin   = Global.m_MyInfo.GetCoin();
            Global.m_MyInfo.SetCoin(nCoin - data.Buy_Value);
            return;
        }
        PK_CM_SELECT_MAKE_COOKING p  = new PK_CM_SELECT_MAKE_COOKING();

        p.m_BaseTileInfo.SetBy(ref _Data);            
        p.m_MePaObject_Key  = _Data.GetUKey();
        p.m_MenuID          = _Cook_ID;
        p.byMenuGrade       = _Cook_Grade;
        p.m_byChefID        = _Chef_ID;
        p.m_bySecretSlot     = _Cook_Index;

        if (m_GameInfo._Log_BuildingMgr)
        {
            p.m_BaseTileInfo.__Log(" PK_CM_SELECT_MAKE_COOKING");
        }

        p.Send();
        p = null;
        UiMain.Show_Loading_NoMark(true);
        
    }


    /// <summary>
    /// Offline, an item with cook id 0 is treated as Coop and any other as Mepa, which also closes
    /// the recipe book. It is set to producing with harvest time 0, and the candy total is set to
    /// 3000. Online, it sends the fast harvest packet with the received harvest time.
    /// </summary>
    public static void Send_Fast_Harvest(BuildingData _Data)
    {
        if (Global.__IsOnlineMode == false)
        {
            int Ukey    = _Data.GetUKey();
            if (_Data.m_BuildingType.m_Cook_ID == 0)
            {
                SetState(Ukey, eDbType.Coop, 0, eBS_ByServer._2_Producing);
                Global.m_MyInfo.SetCandy(3000);
            }
            else
            {
                UiMain.Show(eUI.RecipeBook_New, false);
                SetState(Ukey, eDbType.Mepa, 0, eBS_ByServer._2_Producing);
                Global.m_MyInfo.SetCandy(3000);
            }
            return;
        }
        PK_CM_INTERIOR_FAST_HARVEST p                   = new PK_CM_INTERIOR_FAST_HARVEST();
        p.m_i64CoopObject_Key                           = _Data.GetUKey();
        p.i64HarvestTime                                = _Data.m_BuildingType.m_Received_Harvest_Time;
        p.m_cBaseInfo.SetBy(ref _Data);
        p.Send();           
        p = null;
    }

    /// <summary>
    /// Sends the fast build packet with the item's received harvest time; this method has no
    /// offline branch.
    /// </summary>
    public static void Send_Fast_Building(BuildingData _Data)    
    {
        PK_CM_INTERIOR_FAST_BUILDING p  = new PK_CM_INTERIOR_FAST_BUILDING();
        p.m_cBaseInfo.SetBy(ref _Data);
        p.m_i64CoopObject_Key           = _Data.GetUKey();
        p.i64HarvestTime                = _Data.m_BuildingType.m_Received_Harvest_Time;
       
        p.Send();
        p = null;
    }
    #endregion


    #region public static bool IsWayBuilding( BuildingData _pData )
    /// <summary>
    /// Way buildings are Exterior items whose Special_Count is 1; Add_Real, Remove_Real and
    /// Cancel_Preview keep WayPtMgr in step with them.
    /// </summary>
    public static bool IsWayBuilding( BuildingData _pData )
    {
        if( _pData.GetDbType() == eDbType.Exterior )
        {
            if( _pData.m_pItemData.Special_Count == 1 )
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Multi-edit is off while placing from the shop or the inventory.
    /// </summary>
    public static bool Is_Enable_MultiEdit()
    {
        if (m_EnterFromWhere == eEnterType.Shop ||
            m_EnterFromWhere == eEnterType.Inventory)
        {
            return false;
        }
        return true;
    }

    #region public- static - BuildingData IsExist( eDbType _Type )
    /// <summary>
    /// Each IsExist overload returns the first item in m_Buildings that matches its test, or null.
    /// Which one comes first depends on the last Sorting_Balloon.
    /// </summary>
    public static BuildingData IsExist( eDbType _Type )
    {
        return m_Buildings.Find((BuildingData p) => {
                                return (p.GetDbType() == _Type);
                                });
    }
    #endregion

    #region public static BuildingData IsExist( int _UKey, eDbType _DbType )
    public static BuildingData IsExist( int _UKey, eDbType _DbType )
    {
        return m_Buildings.Find((BuildingData p) => {
                                return ((p.GetUKey() == _UKey) && (p.GetDbType() == _DbType));
                                });
    }
    #endregion

    #region public static BuildingData IsExist( Point _pt, eDbType _DbType )
    public static BuildingData IsExist( Point _pt, eDbType _DbType )
    {
        return m_Buildings.Find((BuildingData p) => {
                                return ((p.GetIndex() == _pt) && (p.GetDbType() == _DbType));
                                });
    }
    #endregion

    #region public static BuildingData IsExist( GameObject _pObj )
    public static BuildingData IsExist( GameObject _pObj )
    {
        return m_Buildings.Find((BuildingData p) => {
                                return (p.m_GO_Building == _pObj);
                                });
    }
    #endregion

    #region public static int GetCountOf( eDbType _DbType )
    /// <summary>
    /// Mepa and Coop counts include only production entries without m_Is_Unlimit_Install, so three
    /// Mepa tables of which one is unlimited count as 2. Other types count every registered item of
    /// that type.
    /// </summary>
    public static int GetCountOf( eDbType _DbType )
    {
        int Count                               = 0;

        if (_DbType == eDbType.Mepa)
        {
            Count = GetCountOf_BasicTable();
        }
        else if (_DbType == eDbType.Coop)
        {
            Count = GetCountOf_Basic_Interior();
        }
        else
        {
            foreach (BuildingData p in m_Buildings)
            {
                if (p.GetDbType() == _DbType)
                {
                    ++Count;
                }
            }
        }

        return Count;
    }

    /// <summary>
    /// Counts production entries of any type that report an empty table.
    /// </summary>
    public static int GetCountOf_EmptyTable()
    {
        int Count = 0;
        foreach (BuildingData data in m_Buildings_for_Production)
        {
            if (data.Get_IsEmptyTable())
            {
                ++Count;
            }
        }
        return Count;
    }

    public static int GetCountOf_BasicTable()
    {
        int Count = 0;
        foreach (BuildingData data in m_Buildings_for_Production)
        {
            if (data.GetDbType() == eDbType.Mepa && !data.m_Is_Unlimit_Install)
            {
                ++Count;
            }
        }

        return Count;
    }
    /// <summary>
    /// Counterpart of GetCountOf_BasicTable: counts Mepa entries that have unlimited install.
    /// </summary>
    public static int GetCountOf_CashTable()
    {
        int Count = 0;
        foreach (BuildingData data in m_Buildings_for_Production)
        {
            if (data.GetDbType() == eDbType.Mepa && data.m_Is_Unlimit_Install)
            {
                ++Count;
            }
        }

        return Count;
    }
    public static int GetCountOf_Basic_Interior()
    {
        int Count = 0;
        foreach (BuildingData data in m_Buildings_for_Production)
        {
            if (data.GetDbType() == eDbType.Coop && !data.m_Is_Unlimit_Install)
            {
                ++Count;
            }
        }

        return Count;
    }
    #endregion

    #region public static int GetCountOf( int _ItemCode )
    /// <summary>
    /// Counts registered items with this item code, across all types.
    /// </summary>
    public static int GetCountOf( int _ItemCode )
    {
        int Count                               = 0;
        foreach (BuildingData p in m_Buildings)
        {
            if (p.GetItemCode() == _ItemCode)
            {
                ++Count;
            }
        }

        return Count;
    }
    #endregion


    #region public static void GuideProcess()
    /// <summary>
    /// Forwards the guide step to every registered item's building type.
    /// </summary>
    public static void GuideProcess()
    {
        if (Util.IsLoging)
        {
            Util.Log("&&&&& GuideProcess()");
        }
        foreach (BuildingData p in m_Buildings)
        {
            p.m_BuildingType.GuideProcess();
        }
    }
    #endregion
    #region private static bool IsUniqueKey( BuildingData _pData )
    
    /// <summary>
    /// Uniqueness is by the pair of UKey and db type; the same UKey under two types counts as two
    /// distinct items.
    /// </summary>
    private static bool IsUniqueKey( BuildingData _pData )
    {
        foreach (BuildingData p in m_Buildings)
        {
            if ((p.GetUKey() == _pData.GetUKey()) && (p.GetDbType() == _pData.GetDbType()))
            {
                if (Util.IsLoging)
                {
                    Util.Log("UKey Is Already Exist!!!!!!!!!!! ---->> " + _pData.GetUKey() + ", DbType : " + _pData.GetDbType());
                }
                return false;
            }
        }

        return true;
    }
    #endregion

    #region private static void Add_Real( ref BuildingData _pData, bool _IsMoving )
    /// <summary>
    /// Registers a placed item. It records floor contact, fills its tiles and adds it to
    /// m_Buildings once per UKey and type pair. It then updates the production list, guests (new
    /// Mepa only), m_ABSize (non-floors), way points and, offline, deco points. BonusBox items stop
    /// after registration and keep their current UI layer. Remove_Real undoes the same steps, so a
    /// change to one needs the matching change in the other.
    /// </summary>
    private static void Add_Real( ref BuildingData _pData, bool _IsMoving )
    {
        _pData.m_IsOnTheFloor = TileMgr.IsOn_TheFloor(_pData);

        // Tiles are filled even when the key already exists; only the list add is guarded.
        TileMgr.Fill(_pData);

        if (IsUniqueKey(_pData))
        {
            if( m_GameInfo._Log_BuildingMgr )
            {

                Util.Log("Add_Real"
                    + "  -> Ukey:" + _pData.GetUKey()
                    + ",DbType : " + _pData.GetDbType()
                    + ", ItemCode : " + _pData.GetItemCode()
                    +", IsOnTheFloor :" + _pData.m_IsOnTheFloor
                );
            }

            m_Buildings.Add(_pData);
        }

        eDbType eType = _pData.GetDbType();

        if (eType == eDbType.BonusBox)
        {
            return;
        }

        // Only these three types feed the balloons, gauges and push timers.
        if (eType == eDbType.Mepa
            || eType == eDbType.Coop
            || eType == eDbType.CfStore
            )
        {
            m_Buildings_for_Production.Add(_pData);
            m_IsNeedSortingBalloonUI    = true;
        }

        if( eType == eDbType.Mepa )
        {
            if( _IsMoving == false )
            {
                // Only fresh placements add guests; moves pass true so the guest count does not
                // grow on every move.
                GuestMgr.Add_ByCount(_pData.m_pItemData.Special_Count);
            }
        }

        if (_pData.GetDbType() != eDbType.Floor)
        {
            int nMultipe    = _pData.GetSize().GetMultiple();
            Add_ABSize(nMultipe);
        }

        if (IsWayBuilding(_pData))
        {
            WayPtMgr.Add(_pData);
        }

        if (!Global.__IsOnlineMode)
        {
            // Offline, deco points rise by the item's Need_Candy; Remove_Real subtracts the same
            // amount.
            int curTDPoint  = Global.m_MyInfo.GetDecoPoint() + _pData.m_pItemData.Need_Candy;
            Global.m_MyInfo.SetDecoPoint(curTDPoint);
        }

        // Layer 11 is the placed layer that Cancel_Preview also uses; previews sit at 13.
        _pData.Set_UI_Layer(11);
    }


    /// <summary>
    /// Unpacks server tile info and places the item at (m_sPosX, m_sPosY) through the non-moving
    /// path.
    /// </summary>
    public static BuildingData Add(BaseTileInfo _BaseTileInfo, int _UKey, byte _ScaleType)
    {
        int ItemCode    = _BaseTileInfo.m_Item_ID;
        byte byDir      = _BaseTileInfo.m_byDir;
        short posX      = _BaseTileInfo.m_sPosX;
        short posY      = _BaseTileInfo.m_sPosY;

        Point pt        = new Point(posX, posY);
        return Add(ItemCode, ref pt, byDir, _UKey, _ScaleType);
    }

    /// <summary>
    /// Builds and registers a new item, with scale step 3 by default. The returned object is the
    /// one stored in m_Buildings unless the UKey and type pair already exists.
    /// </summary>
    public static BuildingData Add( int _itemCode, ref Point _pt, byte _dir, int _UKey, byte _ScaleStep = 3 )
    {
        BuildingData pSave  = new BuildingData( _itemCode, _UKey, _ScaleStep );
        pSave.SetDir(_dir);
        pSave.SetIndex(ref _pt);
        
        Add_Real(ref pSave, false);

        return pSave;
    }

    #endregion

    #region Remove

    #region private static void Remove_Real( BuildingData _pData )
    /// <summary>
    /// Reverse of Add_Real. It clears the clicked state, the way point and the tiles, releases the
    /// object and unregisters it. BonusBox items stop there; others also leave the production list,
    /// give back their size and, offline, their deco points. Null input is ignored.
    /// </summary>
    private static void Remove_Real( BuildingData _pData )
    {
        if( _pData == null )
        {
            return;
        }

        if( m_GameInfo._Log_BuildingMgr )
        {
            Util.Log("Remove _Real  -----------------------> " + _pData.GetItemCode());
        }

        Release_LatestClickedBuilding();

        if( IsWayBuilding(_pData) )
        {
            WayPtMgr.Remove(_pData);
        }

        TileMgr.Empty(_pData);
        _pData.Release();
        m_Buildings.Remove(_pData);

        eDbType eType = _pData.GetDbType();

        // Add_Real never added BonusBox items to the production list or the size total, so removal
        // ends here.
        if (eType == eDbType.BonusBox)
        {
            return;
        }

        if (eType == eDbType.Mepa
            || eType == eDbType.Coop
            || eType == eDbType.CfStore
            )
        {
            m_Buildings_for_Production.Remove(_pData);
            m_IsNeedSortingBalloonUI    = true;           
        }


        if (eType != eDbType.Floor)
        {
            Remove_ABSize(_pData.GetSize().GetMultiple());
        }

        if (!Global.__IsOnlineMode)
        {
            int curTDPoint = Global.m_MyInfo.GetDecoPoint() - _pData.m_pItemData.Need_Candy;
            Global.m_MyInfo.SetDecoPoint(curTDPoint);
        }
    }
    #endregion

    #region public static void Remove( int _UKey, eDbType _DbType )
    /// <summary>
    /// Looks the item up by UKey and type and closes the recipe book for Mepa or the chef store UI
    /// for CfStore before removal. An unknown key only logs. Reads the logging flag from
    /// Global.m_GameInfo.
    /// </summary>
    public static void Remove( int _UKey, eDbType _DbType )
    {
        
        if (Global.m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("BuildingMgr Remove _DbType : " + _DbType + ", UKey : " + _UKey);
        }

        BuildingData pData  = IsExist( _UKey, _DbType );
        if( pData == null )
        {
            if (Util.IsLoging)
            {
                Util.Log("Remove Data Is NULLL !!!!! _DbType : " + _DbType + ", UKey : " + _UKey);
            }
            return;
        }

        if( pData.GetDbType() == eDbType.Mepa )
        {
            UiMain.Show(eUI.RecipeBook_New, false);    
        }

        if( pData.GetDbType() == eDbType.CfStore )
        {
            UiMain.Show(eUI.ChefStore_UI, false);
        }
        	
        Remove_Real(pData);
    }
    #endregion

    #region public static void RemoveAll()
    /// <summary>
    /// Empties every item's tiles and releases the item, then clears both lists and resets m_ABSize
    /// to 0.
    /// </summary>
    public static void RemoveAll()
    {
        int nCount = m_Buildings.Count;

        for( int i = 0; i < nCount; i++ )
        {
            BuildingData pBD = m_Buildings[i];
            TileMgr.Empty(pBD);
            pBD.Release();
            pBD = null;
        }
        m_Buildings.Clear();

        m_Buildings_for_Production.Clear();
        Remove_ABSize_All();
        Release_LatestClickedBuilding();
    }
    #endregion

    #endregion


    #region public static void Initialize()
    /// <summary>
    /// Must run before most other methods. It also resets m_ABSize to 0 and leaves both lists as
    /// they are.
    /// </summary>
    public static void Initialize( GameInfo _pGameInfo )
    {
        m_GameInfo  = _pGameInfo;
        Remove_ABSize_All();
        
    }
    #endregion


    #region public static void GuideShow()
    public static void GuideShow(bool Flag)
    {
    }
    #endregion

    #region public static void Update( float _DeltaTime )
    /// <summary>
    /// Ticks every item, then re-sorts balloon depth at most once per call when the flag was
    /// raised.
    /// </summary>
    public static void Update( float _DeltaTime )
    {
        foreach( BuildingData p in m_Buildings )
        {
            p.Update(_DeltaTime);
        }


        if (m_IsNeedSortingBalloonUI)
        {
            Sorting_Balloon();
            m_IsNeedSortingBalloonUI = false;
        }
    }
    #endregion

    

    #region public static void Refresh_Time_All()
    public static void Refresh_Time_All()
    {
        foreach (BuildingData p in m_Buildings_for_Production)
        {
            p.Refresh_Time();
        }
    }
    #endregion


    #region public static void SetFlatMode( bool _Is )
    public static void Set_FlatMode( bool _Is )
    {
    }
    #endregion

    #region public static void Upgrade( int _UKey, int _TableCode )
    /// <summary>
    /// Replaces a Mepa with the table item _TableCode at the same index, direction, scale and UKey,
    /// then plays an appear effect. Cook id, harvest time, coop state and friend info carry over.
    /// Add takes the non-moving path, so guests for the new item's Special_Count are added.
    /// </summary>
    public static void Upgrade( int _UKey, int _TableCode )
    {
        BuildingData pOldData       = IsExist(_UKey, eDbType.Mepa);
        if( pOldData == null )
        {
            if( Util.IsLoging )
            {
                Util.Log(" No exist this building\nUkey : " + _UKey + "\nTableCode : " + _TableCode);
            }
            return;
        }

        Point pt                    = new Point();
        pt                          = pOldData.GetIndex();
        byte ScaleStep              = pOldData.GetScaleStep();
        byte byDir                  = (byte)pOldData.GetDirection();
        int CookCode                = pOldData.m_BuildingType.m_Cook_ID;
        eCoopState eCoopState       = pOldData.GetCoopState();
        Int64 _HarvestTime            = pOldData.m_BuildingType.m_Received_Harvest_Time;
        int _FriendKey              = pOldData.m_FriendInfo.UserKey;
        string _FriendName          = pOldData.m_FriendInfo.NickName;
        long _FriendLevel           = pOldData.m_FriendInfo.Level;
        eDbType DbType              = pOldData.GetDbType();
        
        // Remove also closes the recipe book, since the old item is a Mepa.
        Remove( _UKey, DbType );

        BuildingData pNewData       = Add( _TableCode, ref pt, byDir, _UKey, ScaleStep );
        pNewData.Set_Info( CookCode, _HarvestTime, eBS_ByServer._2_Producing );
        pNewData.Set_CoopState( eCoopState );
        pNewData.Set_FriendInfo( _FriendKey, _FriendName, _FriendLevel );
        ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", pNewData.m_Trans);
    }
    #endregion

    #region public static void SetState( int Ukey, eDbType _Type, long _HarvestTime, eBS_ByServer _BuildingType )    
    public static void SetState( int Ukey, eDbType _Type, Int64 _HarvestTime, eBS_ByServer _BuildingType )
    {
        BuildingData pData  = IsExist(Ukey, _Type);
        if (Global.__IsOnlineMode == false)
        {
            // Offline, any incoming harvest time is discarded and 0 is applied; a missing item
            // only logs.
            _HarvestTime = 0;
        }
        if( pData == null )
        {
            if( Util.IsLoging )
            {
                Util.Log(" No exist this building\nUkey : " + Ukey + "\nType : " + _Type + "\nHarvestTime :"  + _HarvestTime);
            }
            return;
        }
        pData.Set_Info_Self(_HarvestTime, _BuildingType);
        
    }
    #endregion

    #region public static void SetCoopState_All_To_Unable( eDbType _DbType )
    /// <summary>
    /// Only entries of the given type without a friend (UserKey 0) become UnAble.
    /// </summary>
    public static void SetCoopState_All_To_Unable( eDbType _DbType )
    {
        foreach( BuildingData p in m_Buildings_for_Production )
        {
            if( p.GetDbType() == _DbType )
            {
                if( p.m_FriendInfo.UserKey == 0 )
                {
                    p.Set_CoopState( eCoopState.UnAble );
                }
            }
        }
    }
    #endregion


    #region public static void Show_Chef_All_By_Zoom()
    /// <summary>
    /// Chefs show unless Global.Is_Show_Guest is 0.
    /// </summary>
    public static void Show_Chef_All_By_Zoom()
    {
        bool Is = false;


        if (Global.Is_Show_Guest == 0)
        {
            Is      = false;
        }
        else
        {
            Is      = true;
        }

        foreach( BuildingData pData in m_Buildings_for_Production )
        {
            pData.Show_Chef(Is);
        }
    }

    
    #endregion


    #region public static void Set_Balloon_Z()
    /// <summary>
    /// Applies the z only to items whose UKey equals 3.
    /// </summary>
    public static void __Set_Balloon_Z( float _z )
    {
        if (Util.IsLoging)
        {
            Util.Log("__Set_Balloon_Z = " + _z);
        }
        foreach (BuildingData pData in m_Buildings)
        {
            if (pData.GetUKey() == 3)
            {
                pData.Set_BallonUI_Z(_z);
            }
        }
    }    

    


    /// <summary>
    /// Orders items by balloon y, higher first, then by x, lower first.
    /// </summary>
    public class ComparerBX : IComparer<BuildingData>
    {
        /// <summary>
        /// Balloons at (2,5) and (1,3) give -1 because 5 &gt; 3. At (4,3) and (1,3) the y values
        /// tie, 4 is not below 1, and the method falls through to return 1.
        /// </summary>
        public int Compare( BuildingData _data1, BuildingData _data2 )
        {



            // The rule is a strict ordering: a higher balloon y always comes first, and on equal y
            // a smaller x comes first. Two items with equal positions return 0, and List.Sort does
            // not keep their original order.
            if( _data1.Get_BalloonPos().y > _data2.Get_BalloonPos().y )
            {
                return -1;
            }
            else if( _data1.Get_BalloonPos().y < _data2.Get_BalloonPos().y )
            {
                return 1;
            }
            else if( _data1.Get_BalloonPos().x < _data2.Get_BalloonPos().x )
            {
                return -1; // - : _data1.x -> _data2.x 로 이동 즉, _data1.x < _data2.x
            }
            else if( _data1.Get_BalloonPos().x == _data2.Get_BalloonPos().x )
            {
                return 0;
            }

            //+면 _data2.x -> _data1.x 로 이동 즉. _data1.x > _data2.x
            return 1;
        }
    }

    #region public static void Sorting_Balloon()
    /// <summary>
    /// Sorts m_Buildings with ComparerBX, which also changes the order that IsExist and Update see.
    /// It then gives the production entries depths in their own list order: the entry at position
    /// n, counting from 0, gets -0.009 × n, so the third gets -0.018.
    /// </summary>
    public static void Sorting_Balloon()
    {
        float Depth  = 0.0f;
        float MaxX = Global.Get_Limit_Tile_Count();
        float value = 0f;
              
              
        m_Buildings.Sort(new ComparerBX());
       
        foreach (BuildingData pData in m_Buildings_for_Production)
        {
            value = -0.009f * Depth++;

            pData.Set_BallonUI_Z(value);
        }


    }
    #endregion



    #endregion

    #region public static void Show_BalloonUI_All()
    /// <summary>
    /// Balloons show only when Global.Is_Show_BalloonUI is nonzero and the user setting allows
    /// them.
    /// </summary>
    public static void Show_BalloonUI_All_By_Zoom()
    {
        if (Global.Is_Show_BalloonUI == 0 || !Global.Get_BalloonUI_Dp_by_User())
        {
            Show_BalloonUI_All(false);
        }
        else
        {
            Show_BalloonUI_All(true);
        }
    }
    #endregion


    #region public static void Show_GaugeUI_All_By_Zoom()
    /// <summary>
    /// Each gauge follows the item's own pop-up rule.
    /// </summary>
    public static void Show_GaugeUI_All_By_Zoom()
    {
        foreach( BuildingData p in m_Buildings_for_Production )
        {
            p.Show_GaugeUI(p.IsPopUp_GaugeUI());
        }
    }
    #endregion

    #region public static void Hide_BalloonUI_All()
    /// <summary>
    /// Hides every balloon type on all production entries.
    /// </summary>
    public static void Hide_BalloonUI_All()
    {
        Show_BalloonUI_All(false);
    }
    #endregion

    /// <summary>
    /// Hides one balloon type on all production entries.
    /// </summary>
    public static void Hide_BalloonUI_All(eBUI_Type _eType)
    {
        foreach (BuildingData p in m_Buildings_for_Production)
        {
            p.Show_BalloonUI(_eType, false);
        }
    }
    #region public static void ShowBalloonUI_All( bool _IsShow )
    /// <summary>
    /// Showing walks every balloon type below eBUI_Type.Max and shows only those the item wants
    /// popped up; hiding turns off every type.
    /// </summary>
    public static void Show_BalloonUI_All( bool _IsShow )
    {
        

        if (_IsShow)
    {
            foreach (BuildingData p in m_Buildings_for_Production)
            {
                for (int i = 0; i < (int)eBUI_Type.Max; ++i)
            {
                    if (p.IsPopUp_BalloonUI((eBUI_Type)i))
                {
                        p.Show_BalloonUI((eBUI_Type)i, true);
                    }
                }
            }
        }
        else
        {
            foreach (BuildingData p in m_Buildings_for_Production)
            {
                for (int i = 0; i < (int)eBUI_Type.Max; ++i)
                {
                        p.Show_BalloonUI((eBUI_Type)i, false);
                    }
                }
            }

    }
    #endregion

    #region public static void Show_BalloonUI_OnEmptyTable()
    /// <summary>
    /// Shows the empty-table balloon where it applies and never hides any balloon.
    /// </summary>
    public static void Show_BalloonUI_OnEmptyTable()
    {
        if(Util.IsLoging)
        {
            Util.Log("Show_BalloonUI_OnEmptyTable === ");
        }

        foreach (BuildingData p in m_Buildings_for_Production)
        {
                if (p.Get_IsEmptyTable())
                {
                    p.Show_BalloonUI(eBUI_Type.Empty_Table, true);
                }
        }

    }
    #endregion


    #region public static void Show_GaugeUI_All(bool _IsShow)
    /// <summary>
    /// Same rule as the balloon method: showing affects only gauges that want to pop up, while
    /// hiding turns off all of them.
    /// </summary>
    public static void Show_GaugeUI_All(bool _IsShow)
    {
        if (_IsShow)
        {
            foreach (BuildingData p in m_Buildings_for_Production)
            {
                if (p.IsPopUp_GaugeUI())
                {
                    p.Show_GaugeUI(true);
                }
            }
        }
        else
        {
            foreach (BuildingData p in m_Buildings_for_Production)
            {
                p.Show_GaugeUI(false);
            }
        }
    }
    #endregion

    #region public static bool Inspect_Installing( BuildingData _pData )
    /// <summary>
    /// Runs four checks in order. Unlimited items pass at once. The type count plus one must not
    /// exceed Get_ABCount_Max. The Coop count must stay below the player's coop limit. Non-floor
    /// items must keep m_ABSize plus their size multiple within Get_ABSize_Max. Each failure pops
    /// up a formatted count and maximum and returns false; null gives false.
    /// </summary>
    public static bool Inspect_Installing( BuildingData _pData )
    {
        if( _pData == null )
        {
            return false;
        }
        if (_pData.m_Is_Unlimit_Install)
        {
            return true;
        }

        eDbType dbType      = _pData.GetDbType();
        int MultiPleSize    = _pData.GetSize().GetMultiple();

        bool Is             = Inspect_Installing_ByCount(dbType);
        if( !Is )
        {
            int FormID      = 70000017;
            string Contents = csvLoader.m_string_common.GetName(FormID);
            //위의 {0}/{1}획득 가능
            string Msg      = string.Format(Contents, GetCountOf(dbType), Get_ABCount_Max(dbType));

            if (Util.IsLoging)
            {
                Util.Log(" Inspect_Buyable_ByCount :: " + Msg);
            }

            MsgBox.Popup(Msg);
            return false;
        }

        if (dbType == eDbType.Coop)
        {
            int HasCount    = GetCountOf(eDbType.Coop);
            int LimitCount  = Global.m_MyInfo.Get_Limit_Count_Of_Coop();

            // Five coop items with a limit of 5 fail, since one more would make 6.
            if (HasCount >= LimitCount)
            {
                int FormID          = 73000061;
                string Contents     = csvLoader.m_string_common.GetName(FormID);
                string UIMessage    = string.Format(Contents, HasCount, LimitCount);
                if (Util.IsLoging)
                {
                    Util.Log(" Inspect_Buyable_ByCount_Coop :: " + UIMessage);
                }
                MsgBox.Popup(UIMessage);
                return false;
            }
            
        }

        if( dbType != eDbType.Floor )
        {
            // With m_ABSize 40 and a maximum of 45, an item of multiple 6 is rejected because 46 >
            // 45, while one of 5 is accepted.
            Is  = Inspect_Installing_BySize(MultiPleSize);
            if( !Is )
            {
                int FormID          = 70000017;
                string Contents     = csvLoader.m_string_common.GetName(FormID);
                //위의 {0}/{1}획득 가능
                int NowSize         = m_ABSize;
                string UIMessage    = string.Format(Contents, NowSize, Get_ABSize_Max() );

                if (Util.IsLoging)
                {
                    Util.Log(" Inspect_Buyable_BySize :: " + UIMessage);
                }

                MsgBox.Popup(UIMessage);
                return false;
            }
        }

        return true;
    }
    #endregion

    #region private static bool Inspect_Installing_ByCount( eDbType _dbType )
    /// <summary>
    /// Five tables with Buy_Table_Count 5 fail because 5 + 1 &gt; 5. For types other than Floor and
    /// Mepa, the maximum is 9999999.
    /// </summary>
    private static bool Inspect_Installing_ByCount( eDbType _dbType )
    {
        int MaxCount        = Get_ABCount_Max(_dbType);
        int BeforeCount     = GetCountOf(_dbType);
        int AddCount        = 1;

        if (m_GameInfo._Log_AbSize)
        {
            Util.Log("Inspect_Build_ByCount : \n"
                + " Type: " + _dbType + "\n"
                + " beforeCount : " + BeforeCount + "\n"
                + " afterCount  : " + (BeforeCount + AddCount) + "\n"
                + " max: " + MaxCount
                );
        }

        if( BeforeCount + AddCount > MaxCount )
        {
            return false;
        }

        return true;
    }
    #endregion

    #region private static bool Inspect_Installing_BySize( int _MultiPleSize )
    private static bool Inspect_Installing_BySize( int _MultiPleSize )
    {
        int MaxSize     = Get_ABSize_Max();
        int BeforeSize  = m_ABSize;
        int AddSize     = _MultiPleSize;

        if (m_GameInfo._Log_AbSize)
        {
            Util.Log("Inspect_Build_bySize_All : \n"
            + " beforeSize : " + BeforeSize + "\n"
            + " afterSize  : " + (BeforeSize + AddSize) + "\n"
            + " CurSize  : " + AddSize + "\n"
            + " max: " + MaxSize
                );
        }


        if (BeforeSize + AddSize > MaxSize)
        {
            return false;
        }

        return true;
    }
    #endregion
    
    #region private static void __Log_AbSizeAll( string str )
    /// <summary>
    /// Logs the total only when size logging is on, and returns quietly when m_GameInfo is missing.
    /// </summary>
    private static void __Log_AbSizeAll( string str )
    {
        if (m_GameInfo == null)
        {
            return;
        }

        if (!m_GameInfo._Log_AbSize)
        {
            return;
        }
        Util.Log( str + " __Log_AbSizeAll : " + m_ABSize );
    }
    #endregion

    #region public static int Get_ABCount_Max( eDbType _DbType )
    /// <summary>
    /// Reads the per-level caps for Floor and Mepa from the max-grade table; other types get
    /// 9999999.
    /// </summary>
    public static int Get_ABCount_Max( eDbType _DbType )
    {
        int nLevel          = Global.m_MyInfo.GetLevel();
        D_maxgrade._Data d  = csvLoader.m_maxGrade.GetData(nLevel);
        int nValue           = 9999999;

        switch( _DbType )
        {
            case eDbType.Floor:
                nValue       = d.Buy_Floor_Count;
                break;

            case eDbType.Mepa:
                nValue       = d.Buy_Table_Count;
                break;
        }

        return nValue;
    }
    #endregion

    #region public static int Get_ABSize_Max()
    /// <summary>
    /// The maximum size is the tile grid area times a percentage taken from the current globe's
    /// Building_Count, or 0.3 when the globe has no row, cut to an integer. A limit of 15 gives 225
    /// tiles, and 225 × 0.3 = 67.5 is returned as 67.
    /// </summary>
    public static int Get_ABSize_Max()
    {
        int nReturn         = 0;
        int nTileCount      = Global.Get_Limit_Tile_Count() * Global.Get_Limit_Tile_Count();
        int nCurGlobe       = Global.m_MyInfo.GetGlobeScaleID();
        D_item_sg_attribute._Data pData     = csvLoader.m_item_sg_attribute.GetData(nCurGlobe);

        float nPercent      = 0.3f;
        if (pData != null)
        {
            nPercent        = pData.Building_Count * 0.01f;
        } 

        nReturn             = (int)(nTileCount * nPercent);


        if (m_GameInfo._Log_AbSize)
        {
            Util.Log("Get_ABSize_Max --> "
                + "Floor :" + Global.Get_Limit_Floor_ByBoughtGlobe() + "\n"
                + " TotalTile :" + nTileCount + ", limit% : " + nReturn
            );
        }
        //소수점 버림!!
        return nReturn;
    }
    #endregion



    #region private static void Add_ABSize( int MultipleSize )
    /// <summary>
    /// Called by Add_Real for non-floor items.
    /// </summary>
    private static void Add_ABSize( int MultipleSize )
    {
        if (m_GameInfo._Log_AbSize)
        {
            Util.Log("Add_ABSize" +
                "  b4 :" + m_ABSize +
                ", multiple :" + MultipleSize +
                ",total :" + (m_ABSize + MultipleSize)
            );
        }

        m_ABSize += MultipleSize;
        __Log_AbSizeAll("Add_ABSize after ");
    }
    #endregion

    /// <summary>
    /// Called by Remove_Real and Set_Preview for non-floor items.
    /// </summary>
    private static void Remove_ABSize( int MultipleSize )
    {
        if (m_GameInfo._Log_AbSize)
        {
            Util.Log("Remove_ABSize" +
                "  b4 :" + m_ABSize +
                ", multiple :" + MultipleSize +
                ",total :" + (m_ABSize - MultipleSize)
            );
        }
        m_ABSize -= MultipleSize;
        __Log_AbSizeAll("Remove_ABSize");
    }

    private static void Remove_ABSize_All()
    {
        m_ABSize = 0;
        __Log_AbSizeAll("Remove_ABSize_All");
    }

    #region public static bool ChangeScale()
    /// <summary>
    /// Reports a rescale only for an item edited from play whose preview scale differs from the
    /// backed-up one; Send_Modify turns this into the ByScale flag.
    /// </summary>
    public static bool IsChangeScale()
    {
        if( m_IsEnterFromShop ) return false;
        if( m_EnterFromWhere == eEnterType.Inventory ) return false;
        if( m_Preview == null ) return false;

        if( m_BackupScaleType == m_Preview.GetScaleStep() )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Undoes a scale change on the preview; requires a non-null m_Preview.
    /// </summary>
    public static void ReturnScaleStep()
    {
        m_Preview.SetScaleStep(m_BackupScaleType);
    }

    

    public static byte Get_BackUpScaleStep()
    {
        return m_BackupScaleType;
    }
    #endregion

    
    //Push Notification에 대한 건.
    #region public static void Reserve_for_Push()
    private static void SetRS(ePushType _type, float _remainTime, string _Name)
    {
        // A slot with 0 seconds is empty and takes the first value it is given; after that only a
        // smaller time replaces it, so the soonest-finishing item wins. For example, 120 followed
        // by 60 leaves 60 with the second name. Times are cut to whole seconds, so 0.5 stores 0
        // and the slot stays empty for the next item.
        if (m_RS[(int)_type]._Sec == 0)
        {
            m_RS[(int)_type]._Sec  = (int)_remainTime;
            m_RS[(int)_type]._Name = _Name;
        }

        if (m_RS[(int)_type]._Sec > (int)_remainTime)
        {
            m_RS[(int)_type]._Sec  = (int)_remainTime;
            m_RS[(int)_type]._Name = _Name;
        }
    }

    /// <summary>
    /// With an empty production list it returns before clearing, so the previous slots are kept.
    /// Otherwise it clears all slots and keeps, per type, the soonest construction, coop production
    /// and Mepa cook production; Mepa slots take the cook name.
    /// </summary>
    public static void Reserve_for_Push()
    {
        if( m_Buildings_for_Production.Count == 0 )
        {
            return;
        }

        for (int i = 0; i < m_RS.Length; ++i)
        {
            m_RS[i]._Sec = 0;
            m_RS[i]._Name = string.Empty;
        }
        foreach (BuildingData pData in m_Buildings_for_Production)
        { 
            BuildingType type = pData.m_BuildingType;

            if (type.m_State == BuildingType.eState.Building)                               // 건설 남은 시간을 업데이트 한다.
            {
                SetRS(ePushType.Building, type.m_remainTime, type.m_Name);
            }
            else if (type.m_State == BuildingType.eState.Producing)
            {
                if (pData.GetDbType() == eDbType.Coop)
                {
                    SetRS(ePushType.Coop_PrdocuingFinish, type.m_remainTime, type.m_Name);
                }
                else if (pData.GetDbType() == eDbType.Mepa)
                {
                    SetRS(ePushType.Mepa_ProducingFinish, type.m_remainTime, type.m_CookName);
                }
            }
        }
    }
    #endregion

    #region public static void Push_Notification()
    /// <summary>
    /// In the player's own house the slots are recomputed first, and with no production entries
    /// nothing is scheduled; elsewhere the last reserved slots are reused. Each slot with time
    /// left, enabled in the push options and having a notice row, schedules a local push with the
    /// slot index as its id.
    /// </summary>
    public static void Push_Notification()
    {
        if (m_GameInfo == null)
        {
            return;
        }

        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("------- try Push_Notification------");
        }

        if (Global.Get_IsMyHouse())
        {
            if (m_Buildings_for_Production.Count == 0)
            {
                return;
            }
            Reserve_for_Push();
        }
        for (int i = 0; i < m_RS.Length; ++i)
        {
            if (m_RS[i]._Sec > 0)
            {
                if (!Global.m_Option._Push[i])
                {
                    continue;
                }
                
                D_string_notice._Data pData = csvLoader.m_string_notice.GetData(i);
                if (pData == null)
                {
                    continue;
                }

                string Title                = pData.Title;
                string Sender               = pData.Sender;
                // The notice row's off message receives the slot name as its first format
                // argument.
                string Message              = string.Format(pData.Off_Message, m_RS[i]._Name);
                IgawManager.Instance.SetClientPush(m_RS[i]._Sec, Message, i, false);
                
                if (m_GameInfo._Log_BuildingMgr)
                {
                    Util.Log(((ePushType)i) + "] Push_Notification [ OK ] \n"
                        + " After Sec :" + m_RS[i]._Sec
                        + ", Name: " + m_RS[i]._Name
                        + "\n pData.Title: " + Title
                        + "\n pData.Sender: " + Sender
                        + "\n pData.Off_Message: " + Message
                    );
                }
            }
        }
        if (m_GameInfo._Log_BuildingMgr)
        {
            Util.Log("-------Finish try Push_Notification------");
        }

    }
    #endregion
    #region public static void Cancel_Notification()
    /// <summary>
    /// Cancels the local pushes with ids 0 to 2, the ids that Push_Notification uses.
    /// </summary>
    public static void Cancel_Notification()
    {
        for (int i = 0; i < m_RS.Length; ++i )
        {
            IgawManager.Instance.CancleClientPush(i);
        }
    }
        #endregion
}
