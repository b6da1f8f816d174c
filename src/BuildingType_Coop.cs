/*
 * Runs a production building that a friend can help with. SetState_ByRemainTime turns the building
 * state it is given and the remaining harvest time into a local state, and UpdateState_Producing
 * fills the progress gauge while production runs. The balloons and bottom buttons depend on the
 * local state, on the coop state, and on whether the player owns the building or is visiting it.
 * Clicking an idle building reserves a Producing state, or, when powder is short, opens a candy
 * popup whose callback reserves it instead. Action_After_Loading then sends the start or collects
 * the harvest, and Action_After_Waiting steps back to the earlier state.
 */
using UnityEngine;

public class BuildingType_Coop : BuildingType
{
	/// <summary>
	/// Start-of-production effect. Any old one is destroyed before a new one is created and again
	/// on Release, so at most one exists at a time.
	/// </summary>
	GameObject m_pProducingStartEffect;

    public BuildingType_Coop(BuildingData _parent)
        : base(_parent, false)
    {
        
    }

	public override void Release ()
	{
		base.Release ();
		// 생산 시작 이펙트...
		if (m_pProducingStartEffect != null) ObjLoader.Destroy (m_pProducingStartEffect);
	}

    protected override void SetState_ByRemainTime(eBS_ByServer _BuildingState)
    {
        // Time left is the harvest end tick minus the current tick, so zero or below means the
        // timer is done. For example, end 1000 and tick 1200 give -200, which selects BuildingEnd
        // or ProducingEnd.
        m_remainTime = (long)(m_Harvest_End_Time - m_Tick);

        // Any other state value has no case here, so m_State is left unchanged.
        switch (_BuildingState)
        {
            case eBS_ByServer._0_Normal:
                SetState(eState.Normal);
                break;

            case eBS_ByServer._1_Building:
                if (m_remainTime <= 0) {
                    SetState(eState.BuildingEnd);
                }
                else {
                    SetState(eState.Building);
                }
                break;

            case eBS_ByServer._2_Producing:
               
                if (m_remainTime <= 0)
                {
                    SetState(eState.ProducingEnd);
                }
                else
                {
                    SetState(eState.Producing);
                }
                break;
        }
    }

    public override void UpdateState_Producing(float _DeltaTime)
    {
        // The fraction of time left is inverted to give the fraction done. For example, 30 left of
        // a Harvest_Time of 120 gives 0.25, so the gauge shows 0.75.
        float _currentPercent = (float)m_remainTime / (float)m_BuildingData.m_pItemData.Harvest_Time;
        float _result = 1.0f - _currentPercent;

        Set_GaugeUI_Value(_result);

        // m_remainTime is only read here; this method only moves to ProducingEnd once the value
        // has reached zero.
        if (m_remainTime <= 0)
        {
            SetState(eState.ProducingEnd);
        }
    }

	/// <summary>
	/// No per-frame work after production ends; the building stays in this state until a click
	/// reserves ProducingEnd.
	/// </summary>
	public override void UpdateState_ProducingEnd(float _DeltaTime)
	{
	}

	public override void Start_Producing(long _HarvestTime)
	{
		// A normal start clears the candy-payment flag so that a later send does not reuse an old
		// candy choice.
		m_Action_By_Candy = false;
		Receive_Harvest(_HarvestTime);
		SetState(eState.Producing);

		// Destroying the old effect first keeps repeated starts from stacking effects under the
		// building transform.
		if (m_pProducingStartEffect != null) ObjLoader.Destroy (m_pProducingStartEffect);
		m_pProducingStartEffect = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_ProducingStart", m_BuildingData.m_GO_Building.transform);

        QuestMgr.Checking_Functionality_Start(m_BuildingData.GetItemCode());
    }

	public override void Button_Info()
	{
		UiMain.Show(eUI.Info_Normal, true);
		UiMain.Refresh(eUI.Info_Normal);
		C_ui_infoNormal ui = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);
		ui.Refresh_Icon_By_BuildingCode(m_ItemCode);
		
		// The item description is a format string: slot 0 is the harvest time, slot 1 the candy or
		// coin reward, slot 2 the experience.
		D_string_item._Data d = csvLoader.m_string_item.GetData(m_ItemCode);
		
		string _temp = d.Name;
		ui.SetText_Title(_temp);

        _temp = d.Desc;

        string _remain_time_string = Global.Get_RemainTimeString_ByPercent(m_BuildingData.m_pItemData.Harvest_Time, true);

		// Only a candy probability of exactly 10000 puts Harvest_Get_Candy in slot 1; any other
		// value puts Harvest_Get_Coin there.
		if(m_BuildingData.m_pItemData.Harvest_Get_Candy_Probability == 10000)
        {
            _temp = string.Format(_temp,
                                    _remain_time_string,
                                    m_BuildingData.m_pItemData.Harvest_Get_Candy,
                                    m_BuildingData.m_pItemData.Harvest_Get_Exp);
        }
		else
		{
            _temp = string.Format(_temp,
                                    _remain_time_string,
                                    m_BuildingData.m_pItemData.Harvest_Get_Coin,
                                    m_BuildingData.m_pItemData.Harvest_Get_Exp);
        }
		
		ui.SetText_Middle(_temp);
    }

	public override void Button_CoopInfo()
	{

		m_BuildingData.__Log ("@@@ Button_CoopInfo ");

        // Opens the social user-info tab for the friend recorded on this building's coop.
        UiMain.OpenSocial(eTaps.UserInfo, m_BuildingData.m_FriendInfo.UserKey);
	}

	public void ShowGuide(bool IsShow)
	{
		// GuideShowFlag keeps the requested visibility alongside the guide UI call.
		GuideShowFlag = IsShow;
		m_GuideUI.Show(IsShow,m_CurrentPos_Ui);
	}
	public void ShowGuide(bool IsShow, int GuideType)
	{
		GuideShowFlag = IsShow;
		m_GuideUI.Show(IsShow,m_CurrentPos_Ui,GuideType);
	}

	public override void GuideProcess ()
	{
		// The checks run in a fixed order: five guide types at step 5 need Producing, then the
		// same five at step 4 need Normal and show guide type 4. The first match shows the guide
		// and returns.
		int mGuideType = 0;

		mGuideType = QuestMgr.Checking_SageGuideType(5);
        if (mGuideType == m_ItemCode)
        {
            if (m_State == eState.Producing)
            {
                ShowGuide(true);
                return;
            }
        }

		mGuideType = QuestMgr.Checking_ThymeGuideType(5);
		if(mGuideType == m_ItemCode)
        {
			if(m_State == eState.Producing)
			{
                ShowGuide(true);
				return;
			}
		}

		mGuideType = QuestMgr.Checking_ChamoGuideType(5);
		if(mGuideType == m_ItemCode)
        {
			if(m_State == eState.Producing)
			{
                ShowGuide(true);
                return;
			}
		}

		mGuideType = QuestMgr.Checking_DarjeGuideType(5);
		if(mGuideType == m_ItemCode)
        {
			if(m_State == eState.Producing)
			{
                ShowGuide(true);
                return;
			}
		}

		mGuideType = QuestMgr.Checking_MateGuideType (5);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Producing)
			{
                ShowGuide(true);
                return;
			}
		}

		mGuideType = QuestMgr.Checking_SageGuideType(4);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Normal)
			{
				ShowGuide(true,4);
				return;
			}
		}
		
		mGuideType = QuestMgr.Checking_ThymeGuideType(4);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Normal)
			{
				ShowGuide(true,4);
				return;
			}
		}

		mGuideType = QuestMgr.Checking_ChamoGuideType(4);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Normal)
			{
				ShowGuide(true,4);
				return;
			}
		}

		mGuideType = QuestMgr.Checking_DarjeGuideType(4);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Normal)
			{
				ShowGuide(true,4);
				return;
			}
		}

		mGuideType = QuestMgr.Checking_MateGuideType (4);
		if(mGuideType == m_ItemCode)
		{
			if(m_State == eState.Normal)
			{
				ShowGuide(true,4);
				return;
			}
		}

		// No guide type matched this item in the required state, so the guide is hidden.
		ShowGuide(false);
	}

    protected override void Click_Friends()
    {
        // Visiting a friend's building: coop help can be requested only while Producing, when help
        // can be asked (ImPossible is a name of eCoopAbleState.Ok) and nothing has been requested yet.
        eCoopAbleState _CoopAbleState = GetCoopAbleState_Detail();
        eCoopState _CoopState = m_BuildingData.GetCoopState();

        __Log("Coop Click_Friends State : " + m_State + ",CoopState :" + _CoopState + ", CoopAbleState: " + _CoopAbleState);

        C_ui_underBt _ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

        switch (m_State)
        {
            case eState.Producing:

                // Producing with coop possible and nothing requested yet opens the request-coop
                // balloon action.
                if (_CoopAbleState == eCoopAbleState.ImPossible && _CoopState == eCoopState.Normal)
                {
                    UI_L_Req_Coop _req_popUpCoopUI = (UI_L_Req_Coop)m_Balloon_UI[0].GetUI();
                    _req_popUpCoopUI.ui_icon_coop();
                }
                else if (_CoopState == eCoopState.Request ||
                        _CoopState == eCoopState.Accept)
                {
                    // A request or an acceptance already exists, so the manager bar is swapped for
                    // a bar with only info and the helper's profile.
                    UiMain.Show(eUI.UnderBtMgr, false);
                    UiMain.Show(eUI.UnderBt, true);
                    UiMain.Refresh(eUI.UnderBt);

                    _ui.SetBuildingType(this);
                    _ui.AddButton(eUnderBt.info, Button_Info);
                    _ui.AddButton(eUnderBt.photo, Button_CoopInfo);
                }
                else
                {
                    // Every other coop combination falls back to the base friend-click handling.
                    base.Click_Friends();
                }

                break;
            case eState.ProducingEnd:

				// After production ends, the info/profile bar is shown only if a coop was
				// requested or accepted.
				if(_CoopState == eCoopState.Request ||
					_CoopState == eCoopState.Accept)
				{
					UiMain.Show(eUI.UnderBtMgr, false);
					UiMain.Show(eUI.UnderBt,true);
					UiMain.Refresh(eUI.UnderBt);
					
					_ui.SetBuildingType(this);
					_ui.AddButton(eUnderBt.info,Button_Info);
					_ui.AddButton(eUnderBt.photo,Button_CoopInfo);
					
				}
                else
                {
                    base.Click_Friends();
                }
				
                break;

            default:

                // Other states reset to the default UI and show an info-only bar; SetBuildingType
                // is not called on this path.
                UiMain.HideAll();
                UiMain.Show_DefaultUI(true);
                UiMain.Show(eUI.UnderBt, true);
                UiMain.Refresh(eUI.UnderBt);

                _ui.AddButton(eUnderBt.info, Button_Info);

                break;
        }

        _ui.Refresh_Animation();
    }

	public override void Show_UnderBtUI(bool _Direct_Edit)
	{
		eCoopState _CoopState = m_BuildingData.GetCoopState();
		eCoopAbleState _CoopAbleState = GetCoopAbleState_Detail();

		if(Util.IsLoging){
			Util.Log("Coop Show_UnderBTUI()  State : " + m_State + ", CoopState :" + _CoopState + ", _CoopAbleState :" + _CoopAbleState);
		}

		// Below the sale level the method returns before touching any UI, including
		// Refresh_Animation.
		if(m_Current_Level() < m_pLimited.Sale_Lv) return;

		UiMain.Hide_FriendList();

		C_ui_underBt _ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

		switch (m_State)
		{
		case eState.Normal:
			// An idle building shows its bar only when opened directly for editing.
			if (_Direct_Edit)
			{
				UiMain.Show_UnderBt();
				Add_Button_Edit_After_Check(_ui);
				Add_Button_Sell_After_Check (_ui);
				Add_Inven(_ui);
			}
			break;

		case eState.Building:
			UiMain.Show_UnderBt();
			Add_Button_Edit_After_Check(_ui);
			Add_Button_Sell_After_Check (_ui);
			
			_ui.SetBuildingType(this);
			// Building offers candy and ad speed-ups for construction.
			_ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Building);
			_ui.AddAdColony (Button_AdColony_Building);
			_ui.NotUseColony ();
			break;

		case eState.Producing:
			UiMain.Show_UnderBt();
			Add_Button_Edit_After_Check(_ui);

			// Selling is offered only while no coop is requested or accepted; Add_Inven below
			// follows the same rule.
			if (_CoopState == eCoopState.Normal)
				Add_Button_Sell_After_Check (_ui);

			_ui.AddButton(eUnderBt.info, Button_Info);
			_ui.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing);
			_ui.AddAdColony (Button_AdColony_Producing);

			_ui.SetBuildingType(this);

			// The helper's profile button appears only after the coop has been accepted.
			if(_CoopState == eCoopState.Accept)
				_ui.AddButton(eUnderBt.photo , Button_CoopInfo);

			Add_Button_Upgrade_After_Check(_ui);

			if (_CoopState == eCoopState.Normal) 
				Add_Inven(_ui);
			break;

		case eState.ProducingEnd:

			// A finished building shows its bar only when opened directly for editing.
			if (_Direct_Edit)
			{
				UiMain.Show_UnderBt();
				Add_Button_Edit_After_Check(_ui);

				if (_CoopState == eCoopState.Normal)
					Add_Button_Sell_After_Check (_ui);

				_ui.AddButton(eUnderBt.info, Button_Info);

                _ui.SetBuildingType(this);

				if(_CoopState == eCoopState.Accept)
					_ui.AddButton(eUnderBt.photo , Button_CoopInfo);
				
			}
			break;
		}

		_ui.Refresh_Animation();
	}

	/// <summary>
	/// Callback from the not-enough-powder popup; a false result does nothing.
	/// </summary>
	public void _Callback_Action_By_Candy(bool _Is){
		if(_Is){
			// Shortfall is the candy needed minus the candy owned. Needing 5 with 3 owned gives 2
			// and a not-enough-candy popup; owning 5 or more gives 0 or less and starts with
			// candy.
			int _need_for_fast = m_BuildingData.m_pItemData.Need_Candy - Global.m_MyInfo.GetCandy();
            if (_need_for_fast > 0)
            {
                //사탕이 부족합니다.
                MsgBox.Popup_NotEnough_Candy(_need_for_fast);
            }
            else
            {
                // The flag is set before reserving so that Action_After_Loading sends the start as
                // paid with candy.
                m_Action_By_Candy = true;
                Reserve_State(eState.Producing);
            }
		}
	}

    protected override void Click_When_Playing()
    {
        eCoopState _CoopState = m_BuildingData.GetCoopState();
        eCoopAbleState _CoopAbleState = GetCoopAbleState_Detail();

        if(Util.IsLoging){

            Util.Log("Coop Click_When_Playing State : " + m_State + ", CoopState :" + _CoopState + ", _CoopAbleState :" + _CoopAbleState);

        }
        switch (m_State)
        {
            case eState.Building:
                Show_UnderBtUI(false);
                Reserve_Ani(eAniState.Building_Click, eAniState.Building_Select);
                break;

            case eState.Normal:
                int _MY_POWDERPOINT = Global.m_MyInfo.GetPowderPoint();
                int _REQ_POWDERPOINT = m_BuildingData.m_pItemData.Require_Powder;

                if(Util.IsLoging){
                    Util.Log("TRY]]] Producing_START !!! (my/require) " + _MY_POWDERPOINT + "/" + _REQ_POWDERPOINT);
                }
                // Not enough powder: the popup offers candy instead, and its callback decides
                // whether to start.
                if (_MY_POWDERPOINT < _REQ_POWDERPOINT)
                {
                    //메파..
                    // 사탕 팝업을 뜬.. 했을 땐 Start_Producing으로 보내는 곳으로 가야한다.
                    MsgBox.Popup_NotEnough_Mepa(
                        m_BuildingData.m_pItemData.Need_Candy,
                        new PopupInfo.OnCloseCallBack(_Callback_Action_By_Candy));

                    // The click animation plays while the popup is open.
                    Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);

                }
                else
                {
                    Reserve_State(eState.Producing);
                }
                break;
            case eState.Producing:
                // A pending request opens the balloon that shows who asked; otherwise the normal
                // bar is shown.
                if (_CoopState == eCoopState.Request)
                {
                    UI_L_Who_Req_Coop _popUpWhoCoop = (UI_L_Who_Req_Coop)m_Balloon_UI[1].GetUI();

                    _popUpWhoCoop.ui_icon_coopNew();
                }
                else
                {
                    Show_UnderBtUI(false);
                    Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
                }
                break;

            case eState.ProducingEnd:
            // Decay is handled like a finished harvest and reserves ProducingEnd.
            case eState.Decay:
                Reserve_State(eState.ProducingEnd);
                break;

            // Clicks are ignored while a packet is in flight.
            case eState.Loading_For_Send_Packet:
                break;

            default:
                Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
                break;
        }
    }

    // 로딩이 끝난 후 해주어야 할 일을 처리할 것이 있다면 하기~
    public override void Action_After_Loading()
    {
        // Acts on the state that was reserved before loading.
        switch (m_State_After_Loading)
        {
            case eState.Producing: 
                // Sends the start request with the candy flag set by the click path or cleared by
                // Start_Producing.
                BuildingMgr.Send_StartProducing (m_BuildingData, m_Action_By_Candy);
                break;

            // Collects the finished harvest, then returns the building to Normal so it can run
            // again.
            case eState.ProducingEnd: 
                
                // 프로용 팝 나오고 ~.
                Click_When_ProducingEnd ();

				// 다시 기계를 작동시켜
				SetState(eState.Normal);
                break;
        }
    }

    public override void Action_After_Waiting()
    {
        // Steps back from the reserved state: a pending start returns to Normal, and a pending
        // collection returns to Producing.
        switch (m_State_After_Loading)
        {
            case eState.Producing:

                // 일단 Back해서 Normal로.
                SetState(eState.Normal);
                break;

            case eState.ProducingEnd:

                // 다시 Producing으로
                SetState(eState.Producing);
                break;

        }
    }

    protected override bool IsPopUp_BalloonUI_Friend(eBUI_Type _Type)
    {
        bool result = false;

        // Visiting: the request balloon shows only under the same conditions Click_Friends uses to
        // open it.
        eCoopAbleState _CoopAbleState = GetCoopAbleState_Detail();
        eCoopState _CoopState = m_BuildingData.GetCoopState();

        if (m_State == eState.Producing)
        {
            switch (_Type)
            {              
                case eBUI_Type.Req_Coop:
                    {
                        if (_CoopAbleState == eCoopAbleState.ImPossible && _CoopState == eCoopState.Normal)
                        {
                            result = true;
                        }
                    }
                    break;
                case eBUI_Type.Accept_Coop:
                    {
                        if(_CoopState == eCoopState.Request || _CoopState == eCoopState.Accept) result = true;
                    }
                    break;
            }
        }
        else if (m_State == eState.ProducingEnd)
        {
            // After the end, a visitor sees only the Accept_Coop balloon, and only if a coop
            // exists.
            switch (_Type)
            {
                case eBUI_Type.Accept_Coop:
                    if(_CoopState == eCoopState.Request || _CoopState == eCoopState.Accept) result = true;
                    break;
            }
        }

        return result;
    }

    protected override bool IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
    {
        // While the recipe choice UI is open, no owner balloon pops up.
        if (UiMain.IsOpen_Choice_Recipe()) return false;

        bool result = false;
		eCoopState _CoopState = m_BuildingData.GetCoopState ();

        if (m_State == eState.Normal)
        {
            switch (_Type)
            {
                // An idle building shows only the powder-needed balloon.
                case eBUI_Type.Need_Mepa:
                    result = true;
                break;
            }
        }

		else if(m_State == eState.Producing)
		{
			switch(_Type)
			{
			case eBUI_Type.Who_Req_Coop:
				if(_CoopState == eCoopState.Request) result = true;
				break;
			case eBUI_Type.Accept_Coop:
				if(_CoopState == eCoopState.Accept) result = true;
				break;
			}
		}

        else if (m_State == eState.ProducingEnd)
        {
			switch (_Type) {
			// The three finish balloons exclude each other: byFriend when accepted, otherwise
			// candy or coin by whether the probability is exactly 10000. This matches
			// SetState_Mine_ProducingEnd.
			case eBUI_Type.ProducingFinish_Coop:
				if(_CoopState != eCoopState.Accept && 
				   m_BuildingData.m_pItemData.Harvest_Get_Candy_Probability != 10000
                  ) {
					result = true;
				}
				break;
			case eBUI_Type.ProducingFinish_Coop_Candy:
				if(_CoopState != eCoopState.Accept && 
				   m_BuildingData.m_pItemData.Harvest_Get_Candy_Probability == 10000
				   ) {
					result = true;
				}
				break;
			case eBUI_Type.ProducingFinish_Coop_byFriend:
				if(_CoopState == eCoopState.Accept) result = true;
				break;
			}
        }
        return result;
    }

	protected override void SetState_Mine_Normal()
	{
		base.SetState_Mine_Normal();
		// Returning to Normal clears the coop state and the friend info, so the next cycle starts
		// without a coop.
		m_BuildingData.Set_CoopState (eCoopState.Normal);
		m_BuildingData.Initialize_FriendInfo ();

        Show_BalloonUI(eBUI_Type.Need_Mepa, true);

		// m_Balloon_UI is indexed by the enum's integer value; the null check skips setting the
		// amount when that slot is empty.
		BalloonUI _temp = m_Balloon_UI [(int)eBUI_Type.Need_Mepa];
		
		if (_temp != null) {
			_temp.Set_NeedMepa (m_BuildingData.m_pItemData.Require_Powder);
		}
	}

    protected override void SetState_Mine_ProducingEnd()
    {
        Show_GaugeUI(false);
        Hide_Balloon_UI_All();

        // Exactly one finish balloon is shown, after all others are hidden.
        if (m_BuildingData.GetCoopState () == eCoopState.Accept)
        {
            Show_BalloonUI(eBUI_Type.ProducingFinish_Coop_byFriend, true);
        }
        else if (m_BuildingData.m_pItemData.Harvest_Get_Candy_Probability != 10000)
        {
            Show_BalloonUI(eBUI_Type.ProducingFinish_Coop, true);
        }
        else
        {
            Show_BalloonUI(eBUI_Type.ProducingFinish_Coop_Candy, true);
        }
    }

	protected override void SetState_Friends (eState _e)
	{
		eCoopState _CoopState = m_BuildingData.GetCoopState();
		// Branches on the current m_State. In Producing, other balloons are not hidden before one
		// is shown.
		switch(m_State)
		{
		case eState.Producing:
			if(_CoopState == eCoopState.Request || _CoopState == eCoopState.Accept)
			{
				Show_BalloonUI(eBUI_Type.Accept_Coop, true);
			}

			else if (_CoopState == eCoopState.Normal)
			{
				Show_BalloonUI(eBUI_Type.Req_Coop, true);
			}
			break;
		case eState.ProducingEnd:
			
			Hide_Balloon_UI_All();
			
			if(_CoopState == eCoopState.Request || _CoopState == eCoopState.Accept)
			{
				Show_BalloonUI(eBUI_Type.Accept_Coop, true);
			}
			break;
		default:
			Hide_Balloon_UI_All();
			break;
		}
	}
}
