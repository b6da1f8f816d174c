/*
 * Wraps one placed building. From an item code it reads the attribute row from csvLoader, derives
 * the social, layer and DB types, and spawns the prefab under the shared buildings root. It then
 * applies a scale step, which sets the footprint size and a uniform scale, and finally picks a
 * BuildingType subclass by DB type; most gameplay calls are forwarded to that object. Grid index,
 * direction and footprint all feed SetIndex, which recomputes the local position, so scale and
 * direction changes re-run it with the stored index. Item code -1 is a bonus box built without any
 * table row. Release tears down the type object and the GameObject.
 */
using UnityEngine;

public class BuildingData
{
    /// <summary>
    /// Grid cell of the building's start corner; replaced by SetIndex and set to null by Release.
    /// </summary>
    private Point m_Index = new Point(0, 0);
    /// <summary>
    /// Valid steps are 1 to 11 in Refresh_Scale; step 3 is the one whose scale value is fixed at
    /// 1.0.
    /// </summary>
    private byte m_ScaleStep = 3;
    /// <summary>
    /// Uniform local scale written by Refresh_Scale; reset to 1.0 before each lookup.
    /// </summary>
    public float m_ScaleValue = 1.0f;

    /// <summary>
    /// Set true in the constructor for Coop or Mepa items whose table row has Is_Upgrade equal to
    /// 1.
    /// </summary>
    public bool m_Is_Unlimit_Install = false;
    public bool m_IsOnTheFloor = false;

    #region Friend Info

    public class cFriendInfo
    {
        public int UserKey;
        public string NickName;
        public long Level;
    }

    /// <summary>
    /// Created in the constructor, so it is non-null from then on; filled by Set_FriendInfo and
    /// cleared by Initialize_FriendInfo.
    /// </summary>
    public cFriendInfo m_FriendInfo;
    #endregion

    /// <summary>
    /// Set true in the constructor for Coop items whose table row has Special_Count equal to 1.
    /// </summary>
    private bool m_Impossible_Coop = false;

    /// <summary>
    /// Set_CoopState clamps any value ordered after Without to UnAble before storing it here.
    /// </summary>
    private eCoopState m_CoopState = eCoopState.None;
    private int m_UKey = 0;
    private int m_ProductCode = 0;
    private int m_ItemCode = 0;
    private eDir m_Direction = eDir.Down;
    private eSocialType m_SocialType = eSocialType.None;
    /// <summary>
    /// Chosen at the end of the constructor from m_DbType and set to null by Release; only some
    /// wrappers below check it for null.
    /// </summary>
    public BuildingType m_BuildingType = null;

    private eLayerType m_LayerType = eLayerType.None;
    /// <summary>
    /// Starts as the table's DB_Type but may be rewritten from Normal to Exterior in the
    /// constructor.
    /// </summary>
    private eDbType m_DbType = eDbType._None;
    /// <summary>
    /// Footprint in tiles; set by Refresh_Scale or fixed at 3x3 for the bonus box, and read by
    /// SetIndex for its position offset.
    /// </summary>
    private BuildingSize m_Size = null;

    public GameObject m_GO_Building = null;
    public Transform m_Trans = null;
    /// <summary>
    /// Table row for the item code; it stays null for the bonus box (code -1).
    /// </summary>
    public D_item_i_attribute._Data m_pItemData = null;

    public BuildingData(int _Code, int _UKey, byte _ScaleStep)
    {
        m_ItemCode = _Code;
        m_FriendInfo = new cFriendInfo();
        m_UKey = _UKey;

        m_pItemData = null;

        //============================================
        //  보너스 박스인경우 하드코딩으로..
        if (m_ItemCode == -1)
        {
            // Item code -1 is a bonus box: no table row is read, the types are fixed, and size 3x3
            // and step 1 are set directly without Refresh_Scale, so the position is not yet set by
            // SetIndex here.
            m_SocialType = eSocialType.Decoration;
            m_LayerType = eLayerType.Exterior;
            m_DbType = eDbType.BonusBox;

            m_GO_Building = ObjLoader.Create("3D_data/Prefab/_Building/", "BonusBox", Global.Get_GO_BG_Buildings().transform);
            m_Trans = m_GO_Building.transform;
            m_Size = new BuildingSize(3, 3);
            m_ScaleStep = 1;
            m_Trans.localScale = Vector3.one;
        }
        //============================================
        else
        {
            // Every derived value below (types, special flags, scale columns) comes from this row.
            m_pItemData = csvLoader.m_item_i_attribute.GetData(m_ItemCode);

            m_SocialType = (eSocialType)m_pItemData.Social_Type;
            m_LayerType = (eLayerType)m_pItemData.Layer_Type;
            m_DbType = (eDbType)m_pItemData.DB_Type;

            // Normal items on the Exterior layer are reclassified, so the switch below builds a
            // BuildingType_Exterior and SetIndex skips the height lift.
            if (m_DbType == eDbType.Normal && m_LayerType == eLayerType.Exterior)
            {
                m_DbType = eDbType.Exterior;
            }
            if (m_DbType == eDbType.Coop && m_pItemData.Special_Count == 1)
            {
                Set_Impossible_Coop(true);
            }

            // Is_Upgrade equal to 1 marks unlimited install for both Coop and Mepa items (the next
            // check covers Mepa).
            if (m_DbType == eDbType.Coop && m_pItemData.Is_Upgrade == 1)
            {
                m_Is_Unlimit_Install = true;
            }

            if (m_DbType == eDbType.Mepa && m_pItemData.Is_Upgrade == 1)
            {
                m_Is_Unlimit_Install = true;
            }

            // load from resources.
            m_GO_Building = ObjLoader.Create("3D_data/Prefab/_Building/", m_ItemCode.ToString(), Global.Get_GO_BG_Buildings().transform);
            // The transform must be cached before SetScaleStep, because Refresh_Scale writes
            // localScale and SetIndex writes localPosition through m_Trans.
            m_Trans = m_GO_Building.transform;

            // set scale step.
            SetScaleStep(_ScaleStep);
        }

        //=====================================================================
        //  타입별로 생성
        //=====================================================================

        switch (m_DbType)
        {
            // The type object is built last, after the GameObject, size and types exist; any DB
            // type not listed, such as Normal, gets the base BuildingType.
            case eDbType.BonusBox:
                m_BuildingType = new BuildingType_BonusBox(this);
                break;
            case eDbType.Exterior:
                m_BuildingType = new BuildingType_Exterior(this);
                break;
            case eDbType.Mepa:
                m_BuildingType = new BuildingType_Mepa(this);
                break;
            case eDbType.Coop:
                m_BuildingType = new BuildingType_Coop(this);
                break;
            case eDbType.CfStore:
                m_BuildingType = new BuildingType_CfStore(this);
                break;
            default:
                m_BuildingType = new BuildingType(this, false);
                break;
        }
    }

    /// <summary>
    /// The type is released before the GameObject is destroyed; afterwards the null-checking
    /// wrappers (GuideShow, Update, SetAniState, Return_Ani, Refresh_Time) do nothing.
    /// </summary>
    public void Release()
    {
        if (m_BuildingType != null)
        {
            m_BuildingType.Release();
            m_BuildingType = null;
        }
        m_Index = null;
        ObjLoader.Destroy(m_GO_Building);
        m_Trans = null;
    }

    #region Get() & Set()

    public int GetProductCode()
    {
        return m_ProductCode;
    }

    public eDbType GetDbType()
    {
        return m_DbType;
    }

    public int GetItemCode()
    {
        return m_ItemCode;
    }

    public eCoopState GetCoopState()
    {
        return m_CoopState;
    }

    public bool Get_Impossible_Coop()
    {
        return m_Impossible_Coop;
    }

    public eDir GetDirection()
    {
        return m_Direction;
    }

    public Point GetIndex()
    {
        return m_Index;
    }

    public eSocialType GetSocialType()
    {
        return m_SocialType;
    }

    public eLayerType GetLayerType()
    {
        return m_LayerType;
    }

    public BuildingSize GetSize()
    {
        return m_Size;
    }

    /// <summary>
    /// Maps m_ScaleStep to the footprint columns Scale_N_X and Scale_N_Y and the scale column
    /// Scale_N of the item row. Step 3 always uses scale 1.0 whatever the table holds. For example,
    /// step 2 with Scale_2 = 0.8 gives localScale (0.8, 0.8, 0.8). A step outside 1 to 11 only logs
    /// an error and leaves the size null and the scale 1.0.
    /// </summary>
    public void Refresh_Scale()
    {
        // Reset first so an unmatched step cannot keep the previous size or scale.
        m_Size = null;
        m_ScaleValue = 1.0f;

        switch (m_ScaleStep)
        {
            case 1:
                m_Size = new BuildingSize(m_pItemData.Scale_1_X, m_pItemData.Scale_1_Y);
                m_ScaleValue = m_pItemData.Scale_1;
                break;
            case 2:
                m_Size = new BuildingSize(m_pItemData.Scale_2_X, m_pItemData.Scale_2_Y);
                m_ScaleValue = m_pItemData.Scale_2;
                break;
            case 3:
                m_Size = new BuildingSize(m_pItemData.Scale_3_X, m_pItemData.Scale_3_Y);
                m_ScaleValue = 1.0f;
                break;
            case 4:
                m_Size = new BuildingSize(m_pItemData.Scale_4_X, m_pItemData.Scale_4_Y);
                m_ScaleValue = m_pItemData.Scale_4;
                break;
            case 5:
                m_Size = new BuildingSize(m_pItemData.Scale_5_X, m_pItemData.Scale_5_Y);
                m_ScaleValue = m_pItemData.Scale_5;
                break;
            case 6:
                m_Size = new BuildingSize(m_pItemData.Scale_6_X, m_pItemData.Scale_6_Y);
                m_ScaleValue = m_pItemData.Scale_6;
                break;
            case 7:
                m_Size = new BuildingSize(m_pItemData.Scale_7_X, m_pItemData.Scale_7_Y);
                m_ScaleValue = m_pItemData.Scale_7;
                break;
            case 8:
                m_Size = new BuildingSize(m_pItemData.Scale_8_X, m_pItemData.Scale_8_Y);
                m_ScaleValue = m_pItemData.Scale_8;
                break;
            case 9:
                m_Size = new BuildingSize(m_pItemData.Scale_9_X, m_pItemData.Scale_9_Y);
                m_ScaleValue = m_pItemData.Scale_9;
                break;
            case 10:
                m_Size = new BuildingSize(m_pItemData.Scale_10_X, m_pItemData.Scale_10_Y);
                m_ScaleValue = m_pItemData.Scale_10;
                break;
            case 11:
                m_Size = new BuildingSize(m_pItemData.Scale_11_X, m_pItemData.Scale_11_Y);
                m_ScaleValue = m_pItemData.Scale_11;
                break;
            default:
                Util.LogError("Refresh_Size_By_SizeScale Error!! Step :" + m_ScaleStep);
                break;
        }
        m_Trans.localScale = Vector3.one * m_ScaleValue;

        // Position is recomputed with the current index because SetIndex's offset depends on the
        // new footprint.
        SetIndex(ref m_Index);
    }

    /// <summary>
    /// The ceiling comes from the player's info each call. At or above it the step is clamped with
    /// no refresh or effect; otherwise it rises by one, the scale is refreshed, and eff_appear is
    /// spawned under the building. For example, step 3 with a maximum of 5 returns 4. It returns
    /// the resulting step.
    /// </summary>
    public byte Scale_Up()
    {
        byte MAX_STEP = Global.m_MyInfo.GetScaleStep_Max();
        if (m_ScaleStep >= MAX_STEP)
        {
            m_ScaleStep = MAX_STEP;
        }
        else
        {
            m_ScaleStep++;
            Refresh_Scale();
			ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", m_Trans);
        }
        return m_ScaleStep;
    }

    /// <summary>
    /// Mirror of Scale_Up with a floor of 1. For example, step 1 stays 1 with no effect, and step 4
    /// becomes 3 and is refreshed.
    /// </summary>
    public byte Scale_Down()
    {
        if (m_ScaleStep <= 1)
        {
            m_ScaleStep = 1;
        }
        else
        {
            m_ScaleStep--;
            Refresh_Scale();
			ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", m_Trans);
        }
        return m_ScaleStep;
    }

    /// <summary>
    /// The value is not range-checked here; anything outside 1 to 11 reaches the error branch of
    /// Refresh_Scale.
    /// </summary>
    public void SetScaleStep(byte _Size)
    {
        m_ScaleStep = _Size;
        Refresh_Scale();
    }

    public byte GetScaleStep()
    {
        return m_ScaleStep;
    }

    public int GetUKey()
    {
        return m_UKey;
    }

    /// <summary>
    /// A new TileFillSize is built each call from the current index, footprint and direction.
    /// </summary>
    public TileFillSize GetTileFillSize()
    {
        TileFillSize _Size = new TileFillSize(m_Index, m_Size, m_Direction);
        return _Size;
    }

    //----------------------------------------------------------------
    //  coop relevant.
    //----------------------------------------------------------------
    public void Set_CoopState(eCoopState _value)
    {
        // Enum values ordered after Without collapse to UnAble; logging goes through
        // m_BuildingType, so this needs the type object to exist.
        if (_value > eCoopState.Without)
            _value = eCoopState.UnAble;

        m_CoopState = _value;

        m_BuildingType.__Log("Set_CoopState :: " + m_CoopState);
    }

    public void Set_Impossible_Coop(bool _Is)
    {
        m_Impossible_Coop = _Is;
    }

    public void Initialize_FriendInfo()
    {
        // Back to zero key, empty nickname and level 0.
        m_FriendInfo.UserKey = 0;
        m_FriendInfo.NickName = string.Empty;
        m_FriendInfo.Level = 0;
    }

    /// <summary>
    /// Replaces all three friend fields at once.
    /// </summary>
    public void Set_FriendInfo(int _userKey, string _Id, long _Level)
    {
        m_FriendInfo.UserKey = _userKey;
        m_FriendInfo.NickName = _Id;
        m_FriendInfo.Level = _Level;
    }

    // Changes only the key; the name and level already known stay.
    public void Set_FriendInfo(int _userKey)
    {
        m_FriendInfo.UserKey = _userKey;
    }
    //----------------------------------------------------------------
    //----------------------------------------------------------------

    public void SetProductCode(int _ProductCode)
    {
        m_ProductCode = _ProductCode;
    }

    /// <summary>
    /// Moves the object directly without the tile offsets of SetIndex and leaves m_Index unchanged.
    /// </summary>
    public void SetPos(ref Vector3 _v)
    {
        m_Trans.localPosition = _v;
    }

    /// <summary>
    /// Returns false only when the given point equals the stored index under Point's == operator.
    /// </summary>
    public bool CheckIsMove(ref Point _pt)
    {
        if (m_Index == _pt)
            return false;
        return true;
    }

    /// <summary>
    /// Stores the index, converts it to the tile's start position through TileMgr, lifts
    /// non-Exterior buildings, and then shifts the position by the footprint: x decreases by 0.05
    /// per width tile and z increases by 0.05 per height tile.
    /// </summary>
    public void SetIndex(ref Point _pt)
    {
        m_Index = _pt;

        Vector3 v;
        TileMgr.IndexToPos(ref _pt, out v, eTPosType.start);
		// 지면은 안가림.
		if( m_DbType == eDbType.Exterior )
		{}
		else
		{
			// Exterior items stay at ground height; all others are raised 0.01 on y.
			v.y += 0.01f;
		}

        int size_width = GetSize().width;
        int size_height = GetSize().height;

        // Only Left and Right swap width and height; Down, Up and other values keep them as
        // stored.
        switch (m_Direction)
        {
            case eDir.Left:
            case eDir.Right:
                {
                    // All four parity branches do the same swap, so together they swap any
                    // footprint. For example, a 2x3 building facing Left uses width 3 and height
                    // 2, giving x -= 0.15 and z += 0.10.
                    if (size_width % 2 == 0 && size_height % 2 == 1) // 짝수 홀수(공간 좌우짝름 홀 상하홀) 짝홀
                    {
                        size_width = GetSize().height;
                        size_height = GetSize().width;
                    }
                    else if (size_width % 2 == 1 && size_height % 2 == 1) // 홀수 홀수 홀홀
                    {
                        size_width = GetSize().height;
                        size_height = GetSize().width;
                    }
                    else if (size_width % 2 == 1 && size_height % 2 == 0) // 홀수 짝수
                    {
                        size_width = GetSize().height;
                        size_height = GetSize().width;
                    }
                    else if (size_width % 2 == 0 && size_height % 2 == 0) // 짝수 짝수
                    {
                        size_width = GetSize().height;
                        size_height = GetSize().width;
                    }
                }
                break;
        }
        v.x -= 0.05f * size_width;
        v.z += 0.05f * size_height;

        m_Trans.localPosition = v;
    }

    public void SetUKey(int _UKey)
    {
        m_UKey = _UKey;
    }

    /// <summary>
    /// The byte is cast straight to eDir. Down, Up, Left and Right rotate 0, 180, 90 and 270
    /// degrees about Y, and any other value leaves zero rotation. SetIndex then runs again because
    /// Left and Right swap the position offsets.
    /// </summary>
    public void SetDir(byte _dir)
    {
        m_Direction = (eDir)_dir;

        Vector3 v = new Vector3(0, 0, 0);

        switch (m_Direction)
        {
            case eDir.Down:
                v.y = 0;
                break;
            case eDir.Up:
                v.y = 180;
                break;
            case eDir.Left:
                v.y = 90;
                break;
            case eDir.Right:
                v.y = 270;
                break;
        }

        m_Trans.localRotation = Quaternion.Euler(v);

        SetIndex(ref m_Index);
    }

    #endregion

    /// <summary>
    /// During the tutorial only the building TutorialMgr treats as the cook target responds. Step
    /// 6_1 also needs a Coop building, step 7_5 needs Coop, and every other step needs Mepa (step
    /// 3_1 also needs the ProducingEnd state). Outside that, non-Mepa clicks are ignored while the
    /// recipe choice UI is open. A click that passes every gate becomes the latest clicked and is
    /// forwarded.
    /// </summary>
    public void Click(bool _CanEdit)
    {
        if (Util.IsLoging)
        {
            Util.Log("CLICK----- m_UKey=" + m_UKey + "/ DBType=" + (byte)m_DbType + "/Code = " + m_ItemCode);
        }
        if (Global.m_MyInfo.IsTutorial())
        {
            // 조리이외에는 선택안되게
            if (!TutorialMgr.IsCook(m_UKey))
            {
                return;
            }
            if (TutorialMgr.IsSameStep(eTutorialStep.eStep_6_1))
            {
                if (m_DbType != eDbType.Coop)
                {
                    return;
                }
                // In step 6_1 the click itself takes 2 powder points from the current value and
                // advances the tutorial before the click is forwarded.
                int point = Global.m_MyInfo.GetPowderPoint();
                Global.m_MyInfo.SetPowderPoint(point - 2);
                TutorialMgr.NextTutorialStep();
            }
            else if (TutorialMgr.IsSameStep(eTutorialStep.eStep_7_5))
            {
                if (m_DbType != eDbType.Coop)
                {
                    return;
                }
            }
            else
            {
                if (m_DbType != eDbType.Mepa)
                {
                    return;
                }
                if (true == TutorialMgr.IsSameStep(eTutorialStep.eStep_3_1))
                {
                    if (m_BuildingType.m_State != BuildingType.eState.ProducingEnd)
                    {
                        return;
                    }
                }
            }
        }

        // Mepa buildings still accept clicks while recipe choice is open; all other types return
        // here.
        if (m_DbType != eDbType.Mepa)
        {
            bool _Is = UiMain.IsOpen_Choice_Recipe();
            if (_Is)
            {
                if (Util.IsLoging)
                {
                    Util.Log("Choice_Recipe----- On ----- return ");
                }
                return;
            }
        }


        BuildingMgr.m_LatestClicked = this;
        m_BuildingType.Click(_CanEdit);
    }

    public void GuideShow(bool Flag)
    {
        if (m_BuildingType == null)
            return;

        m_BuildingType.GuideShow(Flag);
    }

    public void Update(float _DeltaTime)
    {
        if (m_BuildingType == null)
            return;
        m_BuildingType.Update(_DeltaTime);
    }

    public void Set_Info_Self(long _HarvestTime, eBS_ByServer _BuildingState)
    {
        m_BuildingType.Set_Info_Self(_HarvestTime, _BuildingState);
    }

    public void Set_Info(int _CookID, long _HarvestTime, eBS_ByServer _BuildingState)
    {
        m_BuildingType.Set_Info(_CookID, _HarvestTime, _BuildingState);
    }

    public void SetState(BuildingType.eState _State)
    {
        m_BuildingType.SetState(_State);
    }

    public BuildingType.eState GetState()
    {
        return m_BuildingType.GetState();
    }

    public void Create_MepaEffect()
    {
        if (m_SocialType != eSocialType.MagicPouder)
            return;
        m_BuildingType.Create_Effect_Mepa();
    }

    public byte Get_Cook_Grade()
    {
        return m_BuildingType.m_Cook_Grade;
    }

    public byte Get_Cook_Index()
    {
        return m_BuildingType.m_Cook_Index;
    }

    public int Get_Cook_ID()
    {
        return m_BuildingType.m_Cook_ID;
    }

    /// <summary>
    /// True only for a Mepa building with cook ID 0 and no reserved recipe; every other DB type
    /// returns false.
    /// </summary>
    public bool Get_IsEmptyTable()
    {
        if (m_DbType != eDbType.Mepa)
            return false;

        if (m_BuildingType.m_Cook_ID == 0 && m_BuildingType.m_Reserved_RecipeData == null)
        {
            return true;
        }

        return false;
    }

    public int Get_Chef_ID()
    {
        return m_BuildingType.m_Chef_ID;
    }

    /// <summary>
    /// Passes only the harvest time to the type object, then spawns the flying reward effects. The
    /// two extra UI effects appear at the building's world position when a bonus coin is positive
    /// or sweet sugar is set.
    /// </summary>
    public void Receive_Harvest(long _HarvestTime, int _EarnCoin, int _EarnExp, int _EarnCandy, int _GetPowderPoint, int _BonusCoin, bool _IsSweetSugar, int _ToolCount, int _MaterialCount)
    {
        if (Util.IsLoging)
        {
            Util.Log("Receive_Harvest = \n _HarvestTime = " + _HarvestTime +
                          "\n _EarnCoin = " + _EarnCoin +
                          "\n _EarnCandy=" + _EarnCandy +
                          "\n _EarnExp = " + _EarnExp +
                          "\n _GetPowderPoint = " + _GetPowderPoint +
                          "\n _ToolCount = " + _ToolCount +
                          "\n _MaterialCount = " + _MaterialCount);
        }

        m_BuildingType.Receive_Harvest(_HarvestTime);

        GetEffectMgr.Create_FlyingEffect_2(m_UKey, m_DbType, _EarnCoin, _EarnExp, _EarnCandy, _GetPowderPoint, _BonusCoin, _ToolCount, _MaterialCount);

        // 비밀 레시피
        if (_BonusCoin > 0)
        {
            GetEffectMgr.Create_UI_Effect(GetPos(), eBE_Type._Secret_Recipe);
        }
        // 설탕
        if (_IsSweetSugar)
        {
            GetEffectMgr.Create_UI_Effect(GetPos(), eBE_Type._Sweet_Sugar);
        }
    }
	
	/// <summary>
	/// This overload always logs. The harvest time and amounts are only logged; tool and ingredient
	/// flying effects are created with count 0 and DB type CfStore whatever this building's type
	/// is.
	/// </summary>
	public void Receive_Harvest( long _HarvestTime , int _EarnTool , int _EarnIngredient )
	{
		Util.Log( "Receive_Harvest = " + _HarvestTime +
		          "\n _EarnTool = " + _EarnTool +
		          "\n _EarnIngredient = " + _EarnIngredient +
		          "\n m_DbType = " + m_DbType );
		
		GetEffectMgr.Create_FlyingEffect_2( m_UKey , eDbType.CfStore , 0 , eGetEffectType.Tool );
		GetEffectMgr.Create_FlyingEffect_2( m_UKey , eDbType.CfStore , 0 , eGetEffectType.Ingredient );
	}

    /// <summary>
    /// Returns false whenever the game state is not Playing, without asking the type object.
    /// </summary>
    public bool IsPopUp_BalloonUI(eBUI_Type _Type)
    {
        if (GameStateMgr.State != eGameState.Playing)
            return false;
        return m_BuildingType.IsPopUp_BalloonUI(_Type);
    }

    public bool IsPopUp_GaugeUI()
    {
        return m_BuildingType.IsPopUp_GaugeUI();
    }

    public void Hide_BalloonUI_All()
    {
        if (Util.IsLoging)
        {
            Util.Log("Hide_BalloonUI_All()");
        }
        m_BuildingType.Hide_Balloon_UI_All();
    }

    public void Show_BalloonUI(eBUI_Type _Type, bool _IsShow = true)
    {
        m_BuildingType.Show_BalloonUI(_Type, _IsShow);
    }

    public void Show_GaugeUI(bool _IsShow)
    {
        m_BuildingType.Show_GaugeUI(_IsShow);
    }

    /// <summary>
    /// Only MagicPouder buildings that are not CfStore pass; the direct cast then assumes a
    /// BuildingType_Mepa and throws for any other class.
    /// </summary>
    public void Show_Chef(bool _IsShow)
    {
        if (m_SocialType != eSocialType.MagicPouder)
            return;

        if (m_DbType == eDbType.CfStore)
            return;

        BuildingType_Mepa buildingTypeMepa = (BuildingType_Mepa)m_BuildingType;

        buildingTypeMepa.Show_Chef(_IsShow);
    }

    public void Set_BallonUI_Z(float _f)
    {
        m_BuildingType.Set_BalloonUI_Z(_f);
    }

    public Vector3 Get_BalloonPos()
    {
        return m_BuildingType.Get_BalloonPos();
    }

    /// <summary>
    /// Steps through eDir in declared order and wraps to Down on reaching Max; SetDir then
    /// reapplies rotation and position.
    /// </summary>
    public void AutoChangeDir()
    {
        m_Direction = m_Direction + 1;
        if (m_Direction >= eDir.Max)
            m_Direction = eDir.Down;

        SetDir((byte)m_Direction);
    }

    /// <summary>
    /// Appends the key, coop state and friend details to the caller's text before logging through
    /// the type object.
    /// </summary>
    public void __Log(string _desc)
    {
        m_BuildingType.__Log(_desc + "\n UKey:" + m_UKey +
                        "\n CoopState :" + m_CoopState +
                        "\n Friend NickName:" + m_FriendInfo.NickName +
                        "\n Friend Level:" + m_FriendInfo.Level +
                        "\n Friend UserKey:" + m_FriendInfo.UserKey);
    }

    public eCoopAbleState GetCoopAbleState_Detail()
    {
        return m_BuildingType.GetCoopAbleState_Detail();
    }

    /// <summary>
    /// Negative or zero remaining time is reported as 0.
    /// </summary>
    public float GetRemainTime()
    {
        if (m_BuildingType.m_remainTime > 0.0f)
            return m_BuildingType.m_remainTime;
        return 0.0f;
    }

    public void SetAniState(BuildingType.eAniState _eAni)
    {
        if (m_BuildingType != null)
        {
            m_BuildingType.SetAniState(_eAni);
        }
    }

    public void Return_Ani()
    {
        if (m_BuildingType != null)
        {
            m_BuildingType.Return_Ani_ByCurrentState();
        }
    }

    public D_limited_i_attribute._Data GetLimitXml()
    {
        return m_BuildingType.m_pLimited;
    }

    public void Refresh_Time()
    {
        if (m_BuildingType != null)
        {
            m_BuildingType.Refresh_Time();
        }
    }

    public void Set_UI_Layer(int _UI_Layer)
    {
        m_BuildingType.Set_UI_Layer(_UI_Layer);
    }

	/// <summary>
	/// World position, unlike the local position set by SetIndex and SetPos; the harvest UI effects
	/// use it.
	/// </summary>
	public Vector3 GetPos()
	{
		return m_Trans.position;
	}
}
