/*
 * Behaviour for a cooking building with three slots, indexed 0..2. Each slot keeps a cook ID (0
 * means empty), a stored harvest time, a remaining time and a duration. Set_Info_CfStore writes
 * one slot and calls SetState_ByRemainTime, which runs Cook_RemainTime to count finished and
 * cooking slots and move the building between Normal, Producing and ProducingEnd. It then runs
 * Refresh_BalloonUI to choose the balloon. UpdateState_Producing fills the gauge from the slot
 * that will finish soonest. When the state after loading is ProducingEnd, Action_After_Loading
 * harvests the first finished slot through Send_Harvest_RedMepa.
 */
using UnityEngine;

public class BuildingType_CfStore : BuildingType
{
  /// <summary>
  /// Seconds left per slot, recomputed by Cook_RemainTime and clamped at 0. A slot counts as
  /// finished when this is 0 and its cook ID is nonzero.
  /// </summary>
  public float[]
  m_CfStore_Cook_remainTime = new float[3];

  /// <summary>
  /// Harvest time per slot as passed to Set_Info_CfStore. Cook_RemainTime subtracts the elapsed
  /// tick from it.
  /// </summary>
  public long[]
  m_CfStore_Cook_Time = new long[3];

  /// <summary>
  /// Total cook duration per slot: Harvest_Time from the cook attribute data, 60 offline, or 0 for
  /// an empty slot. The gauge divides the remaining time by this value.
  /// </summary>
  public long[]
  m_CfStore_Cook_EndTime = new long[3];

  /// <summary>
  /// Cook ID per slot. A value of 0 marks the slot as empty, and every finished and cooking test
  /// checks it.
  /// </summary>
  public int[]
  m_CfStore_Cook_ID = new int[3];

  public byte[]
  m_CfStore_Cook_Index = new byte[3];

 private GameObject
  m_pMepaEffect;

 private GameObject
  m_pMaster_Cook;

  /// <summary>
  /// Selects the balloon Set_CookFinishState shows. None means no dish is finished; Cook_1 to
  /// Cook_3 match one to three finished slots.
  /// </summary>
  enum eCookFinishState
  {
    None,
    Cook_1,
    Cook_2,
    Cook_3,
  }

  private eCookFinishState
  m_CookFinishState;

/// <summary>
/// Number of occupied slots whose remaining time is 0, from 0 to 3, set by Cook_RemainTime.
/// </summary>
byte
  m_Cook_Finish_Count;

/// <summary>
/// Number of occupied slots that are still cooking, from 0 to 3.
/// </summary>
byte
  m_Cook_Progress_Count;

  /// <summary>
  /// These latches make each SetState call in Cook_RemainTime fire once. They stay set until
  /// another transition clears them.
  /// </summary>
  private bool
  ___Is_Send_Normal;


  private bool
  ___Is_Send_Producing;


  private bool
  ___Is_Send_ProducingEnd_1;


  private bool
  ___Is_Send_ProducingEnd_2;


  private bool
  ___Is_Send_ProducingEnd_3;

  private int
  m_ChefStore_ID;

  /// <summary>
  /// Remaining time and duration of the slot that UpdateState_Producing picks for the gauge.
  /// </summary>
  private float
  m_Fast_Harvest_Time;

  private float
  m_Fast_Harvest_EndTime;

  /// <summary>
  /// Slot and cook ID shown by Button_Info, set by UpdateState_Producing and
  /// SetState_Mine_ProducingEnd.
  /// </summary>
  private int
  m_Info_SlotNum;

  private int
  m_Info_Cook_ID;


  public
  BuildingType_CfStore(BuildingData _parent) :
    base(_parent, false)
  {
  }


  public override void
  Cook_RemainTime()
  {
    // Per-slot flags: a marks finished and b marks cooking. An empty slot gets 0 in both, so it
    // adds to neither count.
    byte[] a = new byte[3];
    byte[] b = new byte[3];

    for (int i = 0; i < 3; ++i)
    {
      // The remaining time is the stored harvest time minus the elapsed tick, floored at 0 below.
      m_CfStore_Cook_remainTime[i] = m_CfStore_Cook_Time[i] - Global.GetElpasedTick();

      if (m_CfStore_Cook_remainTime[i] < 0)
      {
        m_CfStore_Cook_remainTime[i] = 0;
      }
    }

    for (int i = 0; i < 3; ++i)
    {
      if (m_CfStore_Cook_remainTime[i] <= 0)
      {
        if (m_CfStore_Cook_ID[i] != 0)
        {
          a[i] = 1;
          b[i] = 0;
        }
        else
        {
          a[i] = 0;
          b[i] = 0;
        }
      }
      else
      {
        if (m_CfStore_Cook_ID[i] != 0)
        {
          a[i] = 0;
          b[i] = 1;
        }
        else
        {
          a[i] = 0;
          b[i] = 0;
        }
      }
    }

    // Example: IDs {5,7,0} with remaining times {0,12,0} give a finish count of 1 and a progress
    // count of 1.
    m_Cook_Finish_Count     = (byte)(a[0] + a[1] + a[2]);
    m_Cook_Progress_Count   = (byte)(b[0] + b[1] + b[2]);

    // Producing is entered only while nothing is finished. It clears all three ProducingEnd
    // latches so that a later finish issues ProducingEnd again.
    if (___Is_Send_Producing == false &&
        m_Cook_Progress_Count >= 1 &&
        m_Cook_Finish_Count == 0) 
    {
      SetState(eState.Producing);
      ___Is_Send_Producing = true;
      ___Is_Send_ProducingEnd_1 = false;
      ___Is_Send_ProducingEnd_2 = false;
      ___Is_Send_ProducingEnd_3 = false;
    }


    // Each finish count (1, 2 or 3) has its own latch, and the other blocks clear them.
    // ProducingEnd is therefore issued when the count reaches a new value, not on every call while
    // it stays the same.
    if (___Is_Send_ProducingEnd_1 == false && m_Cook_Finish_Count == 1)
    {
      SetState(eState.ProducingEnd);
      ___Is_Send_ProducingEnd_1 = true;
      ___Is_Send_Producing    = false;
      ___Is_Send_Normal       = false;
    }


    if (___Is_Send_ProducingEnd_2 == false && m_Cook_Finish_Count == 2)
    {
      SetState(eState.ProducingEnd);
      ___Is_Send_ProducingEnd_2 = true;
      ___Is_Send_ProducingEnd_3 = false;
      ___Is_Send_ProducingEnd_1 = false;
    }


    if (___Is_Send_ProducingEnd_3 == false && m_Cook_Finish_Count == 3)
    {
      SetState(eState.ProducingEnd);
      ___Is_Send_ProducingEnd_2 = false;
      ___Is_Send_ProducingEnd_3 = true;
    }

    // Normal requires every slot to be empty. Clearing the Producing latch lets the next cook
    // start issue Producing again.
    if (___Is_Send_Normal == false && 
        m_Cook_Progress_Count == 0 &&
        m_Cook_Finish_Count == 0)
    {
      SetState(eState.Normal);
      ___Is_Send_Normal = true;
      ___Is_Send_Producing = false;
    }
  }


  public
  byte
  Get_Cook_Finish_Count()
  {
    return m_Cook_Finish_Count;
  }




  public override void
  Create_Effect_Mepa()
  {
    // Any existing effect is replaced, so only one magic powder effect stays attached to the
    // building.
    if (m_pMepaEffect != null)
    {
      ObjLoader.Destroy(m_pMepaEffect);
    }

    m_pMepaEffect = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_magic_powder", m_BuildingData.m_GO_Building.transform);
  }


  public void
  Create_Effect_Master()
  {
    // The max grade effect uses the same replace-then-create pattern.
    if (m_pMaster_Cook != null)
    {
      ObjLoader.Destroy(m_pMaster_Cook);
    }

    m_pMaster_Cook = ObjLoader.Create("3D_data/Prefab/_Menu/", "eff_MaxGrade", m_BuildingData.m_GO_Building.transform);
  }


  public override void
  Show_UnderBtUI(bool _Direct_Edit)
  {
    if (Util.IsLoging == true)
    {
      Util.Log("Show_UnderBtUI  State : " + m_State + ", _Direct_Edit : " + _Direct_Edit);
    }

    UiMain.Hide_FriendList();

    // Normal and BuildingEnd offer sell, edit and info. Producing offers edit and info only on
    // direct edit or while the chef store UI is showing. ProducingEnd offers them only on direct
    // edit, and loading adds nothing. Refresh_Animation runs in every case.
    C_ui_underBt underBtParam = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

    switch (m_State)
    {
      case eState.BuildingEnd:
      case eState.Normal:
      {
        UiMain.Show_UnderBt();

        Add_Button_Sell_After_Check(underBtParam);
        Add_Button_Edit_After_Check(underBtParam);


        underBtParam.AddButton(eUnderBt.info,   Button_Info);

      } break;


      case eState.Producing:
      {
        if (_Direct_Edit == true)
        {
          UiMain.Show_UnderBt();
          Add_Button_Edit_After_Check(underBtParam);

          underBtParam.AddButton(eUnderBt.info, Button_Info);

          // Binds this building to the under-button panel.
          underBtParam.SetBuildingType(this);
        }
        else
        {
          if (UiMain.Get_IsShowing(eUI.ChefStore_UI) == true)
          {
            UiMain.Show_UnderBt();
            Add_Button_Edit_After_Check(underBtParam);

            underBtParam.AddButton(eUnderBt.info, Button_Info);

            underBtParam.SetBuildingType(this);
          }
        }
      } break;


      case eState.ProducingEnd:
      {
        if (_Direct_Edit == true)
        {
          UiMain.Show_UnderBt();
          Add_Button_Edit_After_Check(underBtParam);


          underBtParam.AddButton(eUnderBt.info,   Button_Info);
        }
      } break;


      case eState.Loading_For_Send_Packet:
      {
      } break;
    }

    underBtParam.Refresh_Animation();
  }


  protected override void
  Click_When_Playing()
  {
    // Both Normal and Producing open the chef store UI for this building, so free slots can be
    // filled while others cook. ProducingEnd takes the harvest path instead.
    switch (m_State)
    {
      case BuildingType.eState.Normal:
        {
        UiMain.Show(eUI.ChefStore_UI, true);

        C_ui_ChefStore chefStore_Param = (C_ui_ChefStore)UiMain.Get(eUI.ChefStore_UI);
        chefStore_Param.SetBuildingData(m_BuildingData);
        chefStore_Param.Open(m_ItemCode, 0);

        Show_UnderBtUI(false);

        Reserve_Ani(BuildingType.eAniState.Producing_Click, BuildingType.eAniState.Producing_Select);
      } break;


      case BuildingType.eState.Producing:
      {
        UiMain.Show(eUI.ChefStore_UI, true);

        C_ui_ChefStore chefStore_Param = (C_ui_ChefStore)UiMain.Get(eUI.ChefStore_UI);
        chefStore_Param.SetBuildingData(m_BuildingData);
        chefStore_Param.Open(m_ItemCode, 0);

        Show_UnderBtUI(false);

        Reserve_Ani(BuildingType.eAniState.Producing_Click, BuildingType.eAniState.Producing_Select);
      } break;


      case BuildingType.eState.ProducingEnd:
      {
        Click_When_ProducingEnd();
      } break;


      case BuildingType.eState.Loading_For_Send_Packet:
      {
      } break;
    }
  }


  /// <summary>
  /// Confirmation callback, which does nothing when _Is is false. The shortage is needed minus
  /// owned candy: needing 10 with 4 owned shows the popup for 6. With no shortage it sets the flag
  /// and reserves Producing.
  /// </summary>
  public void
  _Callback_Action_By_Candy(bool _Is)
  {
    if (_Is == true)
    {
      int needCandy = m_BuildingData.m_pItemData.Need_Candy;
      int nowCandy = Global.m_MyInfo.GetCandy();

      int sub_MyNowCandy = needCandy - nowCandy;

      if (sub_MyNowCandy > 0)
      {
        MsgBox.Popup_NotEnough_Candy(sub_MyNowCandy);
      }
      else
      {
        m_Action_By_Candy = true;

        Reserve_State(eState.Producing);
      }
    }
  }


  protected override
  bool
  IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
  {
    bool result_is  = false;

    // In Normal, Empty_Table shows only when nothing is finished. In Producing, it shows while 1
    // or 2 slots cook, so a slot is still free. In ProducingEnd, the RedMepa balloon matching the
    // finish count shows.
    if (m_State == eState.Normal)
    {
      switch (_Type)
      {
        case eBUI_Type.Empty_Table:
        {
          if (m_Cook_Finish_Count == 0)
          {
            result_is  = true;
          }
        } break;
      }
    }
    else if (m_State == eState.Producing)
    {
      switch (_Type)
      {
        case eBUI_Type.Empty_Table:
        {
          if (m_Cook_Progress_Count > 0 && m_Cook_Progress_Count < 3)
          {
            result_is  = true;
          }
          else
          {
            result_is  = false;
          }
        } break;
      }
    }
    else if (m_State == eState.ProducingEnd)
    {
      switch (_Type)
      {
        case eBUI_Type.ProducingFinish_RedMepa_1:
        {
          if (m_Cook_Finish_Count == 1)
          {
            result_is  = true;
          }
        } break;

        case eBUI_Type.ProducingFinish_RedMepa_2:
        {
          if (m_Cook_Finish_Count == 2)
          {
            result_is  = true;
          }
        } break;

        case eBUI_Type.ProducingFinish_RedMepa_3:
        {
          if (m_Cook_Finish_Count == 3)
          {
            result_is  = true;
          }
        } break;
      }
    }

    return  result_is;
  }


  /// <summary>
  /// Friends viewing this building never see its balloons.
  /// </summary>
  protected override
  bool
  IsPopUp_BalloonUI_Friend(eBUI_Type _Type)
  {
    return  false;
  }


  public override void
  UpdateState_Producing(float _DeltaTime)
  {
    // Slot 0 seeds the search. The first loop raises it to the largest remaining time, and the
    // second lowers it to the smallest nonzero one. Only the second loop records m_Info_SlotNum.
    m_Fast_Harvest_Time     = m_CfStore_Cook_remainTime[0];
    m_Fast_Harvest_EndTime  = m_CfStore_Cook_EndTime[0];
    m_Info_Cook_ID          = m_CfStore_Cook_ID[0];

    for (int i = 0; i < 3; i ++)
    {
      if (m_Fast_Harvest_Time < m_CfStore_Cook_remainTime[i])
      {
        m_Fast_Harvest_Time = m_CfStore_Cook_remainTime[i];
        m_Fast_Harvest_EndTime = m_CfStore_Cook_EndTime[i];
        m_Info_Cook_ID = m_CfStore_Cook_ID[i];
      }
    }



    // 최소 시간 중 0이 아닌 것을 찾는다.
    for (int i = 0; i < 3; i ++)
    {
      if (m_CfStore_Cook_remainTime[i] == 0) // 0은 보지 않는다.
      {
        continue;
      }
      
      if (m_Fast_Harvest_Time > m_CfStore_Cook_remainTime[i])
      {
        m_Fast_Harvest_Time = m_CfStore_Cook_remainTime[i];
        m_Fast_Harvest_EndTime = m_CfStore_Cook_EndTime[i];
        m_Info_SlotNum = i;
        m_Info_Cook_ID = m_CfStore_Cook_ID[i];
      }
    }

    // Example: remaining times {0,30,10} with durations {60,60,20} pick slot 2 (30, then 10). This
    // gives ptg = 1 - 10/20 = 0.5, which rises toward 1 as time runs out.
    float ptg = 1.0f - (m_Fast_Harvest_Time / m_Fast_Harvest_EndTime);
    Set_GaugeUI_Value(ptg);
  }


  private void
  Set_CookFinishState(eCookFinishState _e)
  {
    m_CookFinishState = _e;

    // All balloons are hidden first, so only the one chosen below stays visible.
    Hide_Balloon_UI_All();

    switch (m_CookFinishState)
    {
      case eCookFinishState.None:
      {
        // With all three slots cooking there is no free table to offer.
        if (m_Cook_Progress_Count == 3)
        {
          Hide_Balloon_UI_All();
        }
        else if (m_Cook_Progress_Count >= 0 && m_Cook_Progress_Count < 3)
        {
          Show_BalloonUI(eBUI_Type.Empty_Table, true);
        }
      } break;

      case eCookFinishState.Cook_1:
      {
        Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_1, true);
      } break;

      case eCookFinishState.Cook_2:
      {
        Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_2, true);
      } break;

      case eCookFinishState.Cook_3:
      {
        Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_3, true);
      } break;
    }
  }


  public void
  Send_Make_CfStore_Cook(int _ChefStore_ID, int _Cook_ID, int _SlotNum, byte _Index)
  {
    // Offline, the slot is filled with a harvest time of the elapsed tick plus 60 and the
    // Producing server state. In online mode this method returns without acting.
    if (Global.__IsOnlineMode == false)
    {
      // The chef store index is the building ID offset by CDefine.Recipe_Building_ID.
      int ChefStore_ID      = _ChefStore_ID - CDefine.Recipe_Building_ID;
      ChefStore chefStore   = ChefStoreMgr.Get_ChefStore_by_Index(ChefStore_ID);
      Add_Recipe recipe     = chefStore.Get_Recipe(_Index);

      long serverTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
      long time = (long)Global.GetElpasedTick() + 60;

      m_ChefStore_ID = _ChefStore_ID;

      Set_Info_CfStore(_ChefStore_ID, _Cook_ID, time, _SlotNum, eBS_ByServer._2_Producing);
      return;
    }
  }


  public void
  Set_Info_CfStore(int _ChefStore_ID, int _CookID, long _HarvestTime, int _SlotNum, eBS_ByServer _BuildingState)
  {
    // _SlotNum indexes arrays of length 3, so it must be 0 to 2. A cook ID of 0 clears the slot's
    // duration.
    m_CfStore_Cook_ID[_SlotNum] = _CookID;

    if (_CookID != 0)
    {
      int     ChefStore_ID      = _ChefStore_ID - CDefine.Recipe_Building_ID;
      ChefStore chefStore       = ChefStoreMgr.Get_ChefStore_by_Index(ChefStore_ID);
      Add_Recipe recipe         = chefStore.Get_Recipe(_SlotNum);

      D_cook_add_attribute._Data cook_attribute_addData = csvLoader.m_cook_add_attribute.GetData(_CookID);

      if (Global.__IsOnlineMode == false)
      {
        m_CfStore_Cook_EndTime[_SlotNum] = 60;
      }
      else
      {
        m_CfStore_Cook_EndTime[_SlotNum] = cook_attribute_addData.Harvest_Time;
      }

    }
    else
    {
      m_CfStore_Cook_EndTime[_SlotNum] = 0;
    }

    m_CfStore_Cook_Time[_SlotNum] = _HarvestTime;

    m_ChefStore_ID = _ChefStore_ID;


    // The override ignores _BuildingState and derives the state from the slot times.
    SetState_ByRemainTime(_BuildingState);
  }


  protected override
  void
  SetState_ByRemainTime(eBS_ByServer _BuildingState)
  {
    // The counts must be recomputed before the balloons are refreshed, because Refresh_BalloonUI
    // reads them.
    Cook_RemainTime();
    Refresh_BalloonUI();

    return;
  }


  public void
  Refresh_BalloonUI()
  {
    //유저에서 보이는 프로세스 페인 UI
    if (m_Cook_Progress_Count == 1)
    {
      Set_CookFinishState(eCookFinishState.None);
    }
    else if (m_Cook_Progress_Count == 2)
    {
      Set_CookFinishState(eCookFinishState.None);
    }
    else if (m_Cook_Progress_Count >= 3)
    {
      Hide_Balloon_UI_All();
    }

    // 수확 가능 UI
    if (m_Cook_Finish_Count == 0)
    {
      Set_CookFinishState(eCookFinishState.None);
    }
    if (m_Cook_Finish_Count == 1)
    {
      Set_CookFinishState(eCookFinishState.Cook_1);
    }
    else if (m_Cook_Finish_Count == 2)
    {
      Set_CookFinishState(eCookFinishState.Cook_2);
    }
    else if (m_Cook_Finish_Count >= 3)
    {
      Set_CookFinishState(eCookFinishState.Cook_3);
    }
  }


  protected override
  void
  SetState_Mine_Normal()
  {
    Util.Log("@@@ CHEF HOME @@@ SetState_Mine_Normal :: ");

    // Entering Normal removes both effects and offers an empty table.
    base.SetState_Mine_Normal();

    ObjLoader.Destroy(m_pMepaEffect);
    ObjLoader.Destroy(m_pMaster_Cook);
  
    Show_BalloonUI(eBUI_Type.Empty_Table, true);
  }


  protected override
  void
  SetState_Mine_Producing()
  {
    Show_GaugeUI(false);

    // While cooking, the gauge is hidden and Empty_Table shows unless all three slots are busy.
    if (m_Cook_Progress_Count == 3)
    {
      Hide_Balloon_UI_All();
    }
    else
    {
      Show_BalloonUI(eBUI_Type.Empty_Table, true);
    }


    Show_UnderBtUI(false);
  }


  protected override
  void
  SetState_Mine_ProducingEnd()
  {
    Show_GaugeUI(false);
    Hide_Balloon_UI_All();
    
    // Any count other than 1 or 2, including 3, shows RedMepa_3.
    if (m_Cook_Finish_Count == 1)
    {
      Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_1, true);
    }
    else if (m_Cook_Finish_Count == 2)
    {
      Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_2, true);
    }
    else
    {
      Show_BalloonUI(eBUI_Type.ProducingFinish_RedMepa_3, true);
    }

    // Records the lowest-index finished slot for Button_Info.
    for (byte i = 0; i < 3; ++i)
    {
      if (m_CfStore_Cook_ID[i] != 0 && m_CfStore_Cook_remainTime[i] == 0)
      {
        m_Info_SlotNum  = i;
        m_Info_Cook_ID  = m_CfStore_Cook_ID[i];
        break;
      }
    }
  }


  protected override
  void
  SetState_Mine_Loading_For_Send_Packet()
  {
    base.SetState_Mine_Loading_For_Send_Packet();
  }


  public override void
  Release()
  {
    // Both effects are destroyed along with the base resources.
    base.Release();

    if (m_pMaster_Cook != null)
    {
      ObjLoader.Destroy(m_pMaster_Cook);
    }

    if (m_pMepaEffect != null)
    {
      ObjLoader.Destroy(m_pMepaEffect);
    }
  }


  public override void
  Button_Info()
  {
    UiMain.Show(eUI.Info_Normal, true);
    UiMain.Refresh(eUI.Info_Normal);

    C_ui_infoNormal info = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);

    // With no occupied slot, the building's own name and description show. Otherwise the dish in
    // m_Info_Cook_ID shows with its reward, time and experience.
    if (m_Cook_Finish_Count == 0 && m_Cook_Progress_Count == 0)
    {

      info.Refresh_Icon_By_BuildingCode(m_ItemCode);

      D_string_item._Data string_item_Data    = csvLoader.m_string_item.GetData(m_ItemCode);

      string title  = string_item_Data.Name;

      info.SetText_Title(title);
      info.SetText_Middle(string_item_Data.Desc);
    }
    else
    {
      D_cook_add_attribute._Data cook_attribute_addData = csvLoader.m_cook_add_attribute.GetData(m_Info_Cook_ID);

      info.Refresh_Icon_By_CookID(cook_attribute_addData.ID);

      string title  = csvLoader.m_string_item.GetName(cook_attribute_addData.ID);

      info.SetText_Title(title);

      string time   = Global.Get_RemainTimeString_ByPercent(cook_attribute_addData.Harvest_Time, true);

      D_string_item._Data string_item_Data    = csvLoader.m_string_item.GetData(cook_attribute_addData.ID);

      // A common string-table format filled with three values: red reward, time text and
      // experience.
      string middle = string.Format(csvLoader.m_string_common.GetName(70000846), cook_attribute_addData.Harvest_Get_Red, time, cook_attribute_addData.Harvest_Get_Exp);
      info.SetText_Middle(middle);
    }
  }


  public override void Button_EditMode()
  {
    base.Button_EditMode();

    // Entering edit mode closes the chef store UI.
    UiMain.Show(eUI.ChefStore_UI, false);
  }


  protected override
  void
  Click_When_ProducingEnd()
  {
    int     UKey      = m_BuildingData.GetUKey();
    eDbType DbType    = m_BuildingData.GetDbType();
    Vector3 vPos      = m_BuildingData.GetPos();

    // Only ProducingEnd is reserved and the default UI restored here. The harvest itself runs in
    // Action_After_Loading.
    Reserve_State(eState.ProducingEnd);
    UiMain.Show_DefaultUI(true);

    Update_UIPos();
  }


  protected void
  Reset_HarvestTime(long _HarvestTime)
  {
    // The argument is ignored; only Refresh_Time runs.
    Refresh_Time();
  }


  public override void
  Refresh_Time()
  {
    // Stores the elapsed tick and subtracts it from every remaining time that is not negative.
    m_Tick = Global.GetElpasedTick();

    for (int i = 0; i < 3; i++)
    {
      if (m_CfStore_Cook_remainTime[i] >= 0)
      {
        m_CfStore_Cook_remainTime[i] -= (long)m_Tick;
      }
    }
  }


  public void
  Send_Harvest_RedMepa(BuildingData _BD, byte _Slot, int _Cook_ID)
  {
    // Offline, a local reward of 30 is shown first, and the harvest packet is built and sent in
    // both modes.
    if (Global.__IsOnlineMode == false)
    {
      byte redMepa = 30;
      Receive_Harvest_RedMepa(_BD, redMepa);
    }

    PK_CM_HARVEST_CHEF_STORE wData = new PK_CM_HARVEST_CHEF_STORE();

    wData.m_ChefBuild_Key   = _BD.GetUKey();            // 요리 완료된 제조소 UKey
    wData.m_HarvestType     = 0;                        // 0, 수확, 1. 업그레이드 도움 apt
    wData.m_MenuID          = _Cook_ID;                 // 메뉴 코드
    wData.m_SlotNumber      = _Slot;                    // 요리 요청한 슬롯 번호

    wData.m_cBaseInfo.SetBy(ref _BD);

    wData.Send();

    wData = null;
  }


  public void
  Receive_Harvest_RedMepa(BuildingData _BD, byte _RedMepa)
  {
    // Spawns a flying red MP effect from this building carrying the harvested amount.
    int     UKey      = _BD.GetUKey();
    eDbType DbType    = _BD.GetDbType();
    Vector3 vPos      = _BD.GetPos();

    // 이펙트 생성.
    GetEffectMgr.Create_FlyingEffect_2(UKey, DbType, _RedMepa, eGetEffectType.Red_MP);
  }


  public override void
  Action_After_Loading()
  {
    switch (m_State_After_Loading)
    {
      case eState.Producing:
      {

      } break;

      case eState.ProducingEnd:
      {
        // Only the lowest-index finished slot is harvested per call.
        for (byte i = 0; i < 3; ++i)
        {
          if (m_CfStore_Cook_ID[i] != 0 && m_CfStore_Cook_remainTime[i] == 0)
          {
            Send_Harvest_RedMepa(m_BuildingData, i, m_CfStore_Cook_ID[i]);

            if (Global.__IsOnlineMode == false)
            {
              m_CfStore_Cook_ID[i] = 0;
              m_CfStore_Cook_remainTime[i] = 0;

              // m_Cook_Finish_Count is not recounted after the slot is cleared, so it is the count
              // before harvest. A count of 1 returns to Normal, even with other slots still
              // cooking.
              if (m_Cook_Finish_Count == 1)
              {
                SetState(eState.Normal);
              }
              else
              {
                SetState(eState.ProducingEnd);
              }
            }

            break;
          }
        }
      } break;
    }
  }


  public override void
  Action_After_Waiting()
  {
    // A Producing wait ends by returning the building to Normal.
    switch (m_State_After_Loading)
    {
      case eState.Producing:
      {
        SetState(eState.Normal);
      } break;
    }
  }
}
