/*
 * Runs the building edit panel: placing, rotating, flipping and rescaling the building preview
 * held by BuildingMgr, then confirming or cancelling it. Initialize binds the buttons and labels
 * by child name, and Refresh resets which of them are visible. The enlarge and shrink buttons
 * change the preview's scale step and store that step's price row in m_ScalePriceAttr; the cost
 * label and the pay callback both read that row. Confirming checks the tile, placement, chef
 * store, candy maker and price, and then sends the buy or move request. If the scale changed, it
 * first asks for payment, and the callback sends the request. Hide cancels the preview and
 * restores the playing state and the main button bar.
 */
#region
using UnityEngine;
#endregion

/// <summary>
/// ==================================================== C_ui_edit
/// </summary>
public class C_ui_edit : UiBase
{
	/// <summary>
	/// Indexes both m_btList and m_Label, and _Max sizes those arrays, so a new button must be
	/// added before _Max.
	/// </summary>
	public enum eBT
	{
		_cancel,
		_rotate,
		_ok,
		_small,
		_big,
		_recovery,

		_Max
	}

	private readonly GameObject[] m_btList = new GameObject[(int) eBT._Max];
	private readonly UILabel[] m_Label = new UILabel[(int) eBT._Max];
	private bool m_CanEdit;
	private UILabel m_LB_Size;
	/// <summary>
	/// Building whose Click is replayed after a scale-change payment; when it is null the callback
	/// hides the panel instead. Hide clears it, and so does ui_edit_bt_ok before it asks for scale
	/// payment.
	/// </summary>
	private BuildingData m_pNextClick;


	/// <summary>
	/// 돈 계산 필요함 -_-;;
	/// D_scale_price_attribute 의 StepID 는 사이즈 단계이다.
	/// 현재 사이즈가 0 이라면, 1로 변강할 때 소모되는 비용은
	/// ID = 1에 해당하는 payType, value 참조이다.
	/// </summary>
	private D_scale_price_attribute._Data m_ScalePriceAttr;

	/// <summary>
	/// Tracks whether the scale buttons are shown; Show_Button_Scale and Hide_Button_Scale set it,
	/// and Refresh_Animation picks its clip from it.
	/// </summary>
	private bool _IsShowScale = true;
	private GameObject m_Balloon_ScaleCost;
	private UILabel m_LB_ScaleCost;
	private Color m_FontColor;

	private UIButton m_BtnRotate;

	/// <summary>
	/// Played by Refresh_Animation with "ui_edit1" when the scale buttons are shown and "ui_edit0"
	/// otherwise.
	/// </summary>
	private Animation m_p2rdParent; //-- 부모 (ui_edit 의 Mecanim)
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		// Every binding below looks up a child of m_pGO by name, so renaming objects in the prefab
		// breaks these lookups.
		m_p2rdParent = Util.FindChild(m_pGO, "ui_edit_bt").GetComponent<Animation>();

		// 확인 버튼
		m_btList[(int) eBT._ok] = Util.FindChild(m_pGO, "ui_edit_bt_ok");
		m_Label[(int) eBT._ok] = Util.FindChild(m_pGO, "ui_edit_txt_ok").GetComponent<UILabel>();
		m_Label[(int) eBT._ok].text = csvLoader.m_string_common.GetName(70000235);

		// 취소 버튼
		m_btList[(int) eBT._cancel] = Util.FindChild(m_pGO, "ui_edit_bt_cancel");
		m_Label[(int) eBT._cancel] = Util.FindChild(m_pGO, "ui_edit_txt_cancel").GetComponent<UILabel>();
		m_Label[(int) eBT._cancel].text = csvLoader.m_string_common.GetName(70000236);

		// 회전 버튼
		m_btList[(int) eBT._rotate] = Util.FindChild(m_pGO, "ui_edit_bt_rotate");
		m_Label[(int) eBT._rotate] = Util.FindChild(m_pGO, "ui_edit_txt_rotate").GetComponent<UILabel>();
		m_Label[(int) eBT._rotate].text = csvLoader.m_string_common.GetName(70000237);

		// 축소 버튼
		m_btList[(int) eBT._small] = Util.FindChild(m_pGO, "ui_edit_bt_small");
		m_Label[(int) eBT._small] = Util.FindChild(m_pGO, "ui_edit_txt_small").GetComponent<UILabel>();
		m_Label[(int) eBT._small].text = csvLoader.m_string_common.GetName(70000238);

		// 확대 버튼
		m_btList[(int) eBT._big] = Util.FindChild(m_pGO, "ui_edit_bt_big");
		m_Label[(int) eBT._big] = Util.FindChild(m_pGO, "ui_edit_txt_big").GetComponent<UILabel>();
		m_Label[(int) eBT._big].text = csvLoader.m_string_common.GetName(70000239);

		// 복구 버튼
		m_btList[(int) eBT._recovery] = Util.FindChild(m_pGO, "ui_edit_bt_recovery");
		m_Label[(int) eBT._recovery] = Util.FindChild(m_pGO, "ui_edit_txt_recovery").GetComponent<UILabel>();
		m_Label[(int) eBT._recovery].text = csvLoader.m_string_common.GetName(70000240);


		// Cached so that Enable_Rotate can toggle isEnabled without another lookup.
		m_BtnRotate = m_btList[(int) eBT._rotate].GetComponent<UIButton>();
		m_Balloon_ScaleCost = Util.FindChild(m_pGO, "ui_edit_img_big");
		m_LB_ScaleCost = Util.FindChild(m_pGO, "ui_edit_txt_money").GetComponent<UILabel>();

		m_LB_Size = Util.FindChild(m_pGO, "ui_mainBt0_txt_size").GetComponent<UILabel>();
		// Refresh_Cost reapplies this color each time it writes the cost text.
		m_FontColor = Global.Get_UIColor("black");
	}


	public override void Refresh()
	{
		ObjLoader.SetLayer_UI(m_btList[(int) eBT._ok]);
		ObjLoader.SetLayer_UI(m_btList[(int) eBT._rotate]);
		// The rotate button is re-enabled and the scale buttons are hidden on every refresh, so
		// _IsShowScale always ends false here.
		Enable_Rotate(1);
		Refresh_Size(true);
		Hide_Button_Scale();
	}


	public void Refresh_Size(bool _Include_Size)
	{
		// Fills the size label from the used and maximum size plus the coop count and limit. For
		// example, m_ABSize 10 with a preview multiple of 4 shows 14 against the maximum.
		var tSize = BuildingMgr.m_ABSize;
		var tMaxSize = BuildingMgr.Get_ABSize_Max();
		// The preview's size is added only when the caller asks for it and the preview is not a
		// character.
		if (_Include_Size && BuildingMgr.m_Preview != null && BuildingMgr.m_Preview.GetDbType() != eDbType.Character)
		{
			tSize = tSize + BuildingMgr.m_Preview.GetSize().GetMultiple(); // Preview size 의 경우 중복될 수 있으므로, 단지 SEP2 이동일 때만 추가연산 하도록 한다.
		}

		// The coop count and limit fill the third and fourth placeholders of string 70000375.
		var tCur = BuildingMgr.GetCountOf(eDbType.Coop);
		var tMax = Global.m_MyInfo.Get_Limit_Count_Of_Coop();

		string CountInfo = string.Format (csvLoader.m_string_common.GetName (70000375), tSize, tMaxSize, tCur, tMax); 
		m_LB_Size.text = CountInfo;
	}


	public void SetNextClick(BuildingData _pData, bool _CanEdit)
	{
		m_pNextClick = _pData;
		m_CanEdit = _CanEdit;
	}


	public void Refresh_Animation()
	{
		if (_IsShowScale)
		{
			// up
			m_p2rdParent.Play("ui_edit1");	
		}
		else
		{
			// down
			m_p2rdParent.Play("ui_edit0");
		}
	}


	/// <summary>
	/// Moving objects to the not-render layer hides them while they stay active; Refresh moves them
	/// back to the UI layer.
	/// </summary>
	public void Hide_Button_ok_n_rotate()
	{
		ObjLoader.SetLayer_Not_Render(m_btList[(int) eBT._ok]);
		ObjLoader.SetLayer_Not_Render(m_btList[(int) eBT._rotate]);
	}


	public void Show_Button_Scale()
	{
		_IsShowScale = true;
		ObjLoader.SetLayer_UI(m_btList[(int) eBT._small]);
		ObjLoader.SetLayer_UI(m_btList[(int) eBT._big]);
		ObjLoader.SetLayer_UI(m_btList[(int) eBT._recovery]);
		// The cost balloon stays hidden when the scale buttons appear, until enlarge or shrink is
		// pressed.
		ObjLoader.SetLayer_Not_Render(m_Balloon_ScaleCost);
		ObjLoader.SetLayer_Not_Render(m_LB_ScaleCost.gameObject);
	}


	public void Hide_Button_Scale()
	{
		_IsShowScale = false;
		ObjLoader.SetLayer_Not_Render(m_btList[(int) eBT._small]);
		ObjLoader.SetLayer_Not_Render(m_btList[(int) eBT._big]);
		ObjLoader.SetLayer_Not_Render(m_btList[(int) eBT._recovery]);
		ObjLoader.SetLayer_Not_Render(m_Balloon_ScaleCost);
		ObjLoader.SetLayer_Not_Render(m_LB_ScaleCost.gameObject);
	}


	/// <summary>
	/// Besides closing, this drops any queued click, cancels the preview and returns to the playing
	/// state with the main button bar shown and animated back.
	/// </summary>
	public override void Hide()
	{
		base.Hide();

		m_pNextClick = null;
		BuildingMgr.Cancel_Preview();

		GameStateMgr.SetState(eGameState.Playing);
		UiMain.Show_DefaultUI(true);
		UiMain.Show(eUI.MainBt0, true);
		UiMain.Refresh(eUI.MainBt0);
		// The cast assumes the MainBt0 entry is a C_ui_mainBt0.
		var pUI = (C_ui_mainBt0) UiMain.Get(eUI.MainBt0);
		pUI.Ani_Down_Center();
		pUI.Ani_Up_Side();
	}

	#region 구매 전, 다른 팝업에서 '구매하기'를 눌러, 비용을 지불해버렸을 경우를 대비해 체크한다. 

	/// <summary>
	/// Looks up the shop row by item code, or by product code when the item code is at or above the
	/// recipe building ID. It applies any event discount, then compares the price with the currency
	/// that PayType selects.
	/// </summary>
	private bool Check_Price()
	{
		var Item_ID = BuildingMgr.m_Preview.GetItemCode();

		var tData = csvLoader.m_shop_renewal_attribute.GetData_byItemCode(Item_ID);
		var tProduct_Code = BuildingMgr.m_Preview.GetProductCode();

		if (Item_ID >= CDefine.Recipe_Building_ID)
		{
			tData = csvLoader.m_shop_renewal_attribute.GetData(tProduct_Code);
		}

		float tPrice = 0;

		// A nonzero DiscountRate is used directly as the price, not as a percentage.
		if (tData.DiscountRate != 0)
		{
			tPrice = tData.DiscountRate;
		}
		else
		{
			tPrice = tData.Price;
		}

		// The listed event types take Global.m_EventRate percent off the price; any other event
		// type leaves it unchanged.
		switch (Global.m_EventType)
		{
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
			case 16:
			case 1011:
			case 1012:
			case 1013:
			case 1014:
			case 1015:
			case 1112:
			case 1113:
			case 1114:
			case 1115:
			case 1213:
			case 1214:
			case 1215:
			case 1314:
			case 1315:
			case 1415:

				// Price 200 with an event rate of 10 gives (int)(200 - 20) = 180; fractional
				// results are truncated.
				tPrice = (int) (tPrice - tPrice*(Global.m_EventRate/100.0f));
				break;
		}

		if (tData.PayType == 1)
		{
			if (Global.m_MyInfo.GetCoin() < tPrice)
			{
				// The shortfall is truncated to int before it is shown.
				var _deficiency = (int) (tPrice - Global.m_MyInfo.GetCoin()); // 부족한 코인

				MsgBox.Popup_NotEnough_Coin(_deficiency);
				return false;
			}
		}
		else if (tData.PayType == 2)
		{
			if (Global.m_MyInfo.GetCandy() < tPrice)
			{
				var _deficiency = (int) (tPrice - Global.m_MyInfo.GetCandy()); // 부족한 캔디

				MsgBox.Popup_NotEnough_Candy(_deficiency);
				return false;
			}
		}
		else if (tData.PayType == 4)
		{
			if (Global.m_MyInfo.GetHeartPoint() < tPrice)
			{
				// The deficiency is negative here, so the message formats its negation as the
				// missing amount.
				var _deficiency = Global.m_MyInfo.GetHeartPoint() - (int) tPrice;

				var tMsgString = string.Format(csvLoader.m_string_common.GetName(70000486), -_deficiency);

				MsgBox.Popup(tMsgString);
				return false;
			}
		}
		else if (tData.PayType == 6)
		{
			if (Global.m_MyInfo.Get_NewMepa() < tPrice)
			{
				var _deficiency = Global.m_MyInfo.Get_NewMepa() - (int) tPrice;

				var tMsgString = string.Format(csvLoader.m_string_common.GetName(70000884), -_deficiency);

				MsgBox.Popup(tMsgString);
				return false;
			}
		}

		// A PayType other than 1, 2, 4 or 6 passes without any balance check.
		return true;
	}

	#endregion


	/// <summary>
	/// Looks up the price row for the preview's current scale step and stores it for the callback.
	/// Pay type 0 skips the popup and calls the callback with true at once.
	/// </summary>
	public void Popup_Ask_To_ChangeScale()
	{
		m_ScalePriceAttr = csvLoader.m_scale_price_attribute.GetData(BuildingMgr.m_Preview.GetScaleStep());

		var tMsg = 0;

		//- 0 : 추가 비용 없음 / 1 : 코인 / 2 : 캔디
		switch (m_ScalePriceAttr.payType)
		{
			case 0: // 추가 금액 없음
				_CallBack_ChangeScale_PayCoin(true);
				return;

			case 1: // 코인
				tMsg = 70000086;
				break;

			case 2: // 캔디
				tMsg = 70000073;
				break;

			// Other pay types leave tMsg at 0 and still show a Yes/No popup built from that string
			// id.
			default:
				break;
		}

		var tS = string.Format(csvLoader.m_string_common.GetName(tMsg), m_ScalePriceAttr.value);

		//-- 코인 확인 창
		MsgBox.Popup(tS, ePopupStyle.YesNo, _CallBack_ChangeScale_PayCoin);
	}


	#region _CallBack_ChangeScale_PayCoin

	/// <summary>
	/// On Yes, rechecks the balance against the stored price row. It sends the buy or move request
	/// if the balance is enough and cancels the preview if not. It then replays the queued click or
	/// hides the panel. On No, it only hides, which also cancels the preview.
	/// </summary>
	public void _CallBack_ChangeScale_PayCoin(bool _Ok)
	{
		if (_Ok)
		{
			var tbCond = true;

			switch (m_ScalePriceAttr.payType)
			{
				case 0: // 추가 금액 없음
					break;

				case 1: // 코인
					if (Global.m_MyInfo.GetCoin() < m_ScalePriceAttr.value)
					{
						// For example, a price of 50 with 30 coins reports 20 missing.
						var _deficiency = m_ScalePriceAttr.value - Global.m_MyInfo.GetCoin(); // 부족한 코인

						MsgBox.Popup_NotEnough_Coin(_deficiency);
						tbCond = false;
					}
					break;
				case 2: // 캔디
					if (Global.m_MyInfo.GetCandy() < m_ScalePriceAttr.value)
					{
						var _deficiency = m_ScalePriceAttr.value - Global.m_MyInfo.GetCandy(); // 부족한 캔디

						MsgBox.Popup_NotEnough_Candy(_deficiency);
						tbCond = false;
					}
					break;
			}


			if (tbCond)
			{
				BuildingMgr.Send_Buy_or_Move();
			}
			else
			{
				BuildingMgr.Cancel_Preview();
			}

			// m_pNextClick is null whenever ui_edit_bt_ok opened the popup, so that path always
			// hides the panel.
			if (m_pNextClick == null)
			{
				Hide();
			}
			else
			{
				m_pNextClick.Click(m_CanEdit);
			}
		}
		else
		{
			Hide();
		}
	}

	#endregion


	#region Refresh_Cost

	/// <summary>
	/// Shows the stored price with a coin or candy icon, or blank for pay type 0. Other pay types
	/// leave the previous text, and nothing changes when there is no preview.
	/// </summary>
	private void Refresh_Cost()
	{
		if (BuildingMgr.m_Preview != null)
		{
			m_LB_ScaleCost.color = m_FontColor;

			switch (m_ScalePriceAttr.payType)
			{
				case 0:
					m_LB_ScaleCost.text = string.Empty;
					break;

				case 1:
					m_LB_ScaleCost.text = FIcon._CoinIcon() + m_ScalePriceAttr.value;
					break;

				case 2:
					m_LB_ScaleCost.text = FIcon._CandyIcon() + m_ScalePriceAttr.value;
					break;
			}
		}
	}

	#endregion


	#region 플래그 받아 버튼 끄고 키기, Enable_Scale , Enable_Rotate

	/// <summary>
	/// 축소 확대 버튼을 플래그 값으로 끄고 키는 함수
	/// True/False 값에 의해 작용한다. ( _enable ? )
	/// </summary>
	/// <param name="_enable">True = enable / False = Disable</param>
	public void Enable_Scale(bool _enable)
	{
		// In offline mode the scale buttons are always shown, whatever the flag.
		if ( !Global.__IsOnlineMode )
		{
			_enable = true;
		}

		if (_enable)
		{
			Show_Button_Scale();
		}
		else
		{
			Hide_Button_Scale();
		}
	}

	/// <summary>
	/// '방향전환' 버튼을을 플래그 값으로 끄고 키는 함수
	/// _enable 값에 의해 작용한다.
	/// Enable_Rotate(0) => Disable, 1 => Enable 드림
	/// </summary>
	/// <param name="_enable">0 => Disable, 1 => Enable</param>
	public void Enable_Rotate(byte _enable)
	{
		// Any nonzero byte enables the rotate button.
		var tb = true;
		if (_enable == 0)
		{
			tb = false;
		}
		else
		{
			tb = true;
		}

		m_BtnRotate.isEnabled = tb;
	}

	#endregion


	#region _eBT_NGUI_Control_ : 버튼 컨트롤러 

	#region ① 반전버튼 : ubg `ui_edit_bt_flat'

	/// <summary>
	/// Toggles the global flat mode and passes it to BuildingMgr. Tutorial step 5_3 blocks this
	/// button and most others in this panel.
	/// </summary>
	public void ui_edit_bt_flat()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}
		GameStateMgr.m_FlatMode = !GameStateMgr.m_FlatMode; // 플래그에 따른 반전되는 영역
		BuildingMgr.Set_FlatMode(GameStateMgr.m_FlatMode); // 반전으로, 충돌 ON/OFF 작동
	}

	#endregion // ① 반전버튼 : ubg `ui_edit_bt_flat'


	#region ② 복구버튼 : ubg `ui_edit_bt_recovery'

	/// <summary>
	/// Returns the preview to its stored scale step and hides the cost balloon, since no scale
	/// change remains to pay for.
	/// </summary>
	public void ui_edit_bt_recovery()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}
		Util.Log("RECOVERY !! BUTTON ");
		BuildingMgr.ReturnScaleStep();

		ObjLoader.SetLayer_Not_Render(m_Balloon_ScaleCost);
		ObjLoader.SetLayer_Not_Render(m_LB_ScaleCost.gameObject);
	}

	#endregion // ②복구버튼 : ubg `ui_edit_bt_recovery'


	#region ③ 확대버튼 : ubg `ui_edit_bt_large'

	/// <summary>
	/// 확대 버튼 : 스케일 단계를 조정하는 버튼
	/// </summary>
	// CALL BACK FUNCTION
	public void ui_edit_bt_big()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}

		if (BuildingMgr.m_Preview == null)
		{
			return;
		}

		// The new step ID is the key into the scale price table, so the cost shown is the cost of
		// reaching this step.
		var tScaleStepID = BuildingMgr.m_Preview.Scale_Up();

		m_ScalePriceAttr = csvLoader.m_scale_price_attribute.GetData(tScaleStepID);

		Util.Log("Cur scale : " + tScaleStepID + ", payType : " + m_ScalePriceAttr.payType + ", Value " + m_ScalePriceAttr.value);

		ObjLoader.SetLayer_UI(m_Balloon_ScaleCost);
		ObjLoader.SetLayer_UI(m_LB_ScaleCost.gameObject);

		Refresh_Cost();
	}

	#endregion // ③확대버튼 : ubg `ui_edit_bt_large'


	#region ④ 축소버튼 : ubg `ui_edit_bt_small'

	/// <summary>
	/// 축소 버튼 : 스케일 단계를 조정하는 버튼
	/// </summary>
	/// CALL BACK FUNCTION
	public void ui_edit_bt_small()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}


		if (BuildingMgr.m_Preview == null)
		{
			return;
		}

		// Mirrors ui_edit_bt_big: the step returned after shrinking selects the price row shown.
		var tScaleStepID = BuildingMgr.m_Preview.Scale_Down();

		m_ScalePriceAttr = csvLoader.m_scale_price_attribute.GetData(tScaleStepID);

		Util.Log("Cur scale : " + tScaleStepID + ", payType : " + m_ScalePriceAttr.payType + ", Value " + m_ScalePriceAttr.value);

		ObjLoader.SetLayer_UI(m_Balloon_ScaleCost);
		ObjLoader.SetLayer_UI(m_LB_ScaleCost.gameObject);

		Refresh_Cost();
	}

	#endregion // ④축소버튼 : ubg `ui_edit_bt_small'

	#region 버튼 : ubg ' ui_edit_bt_ok '

	/// <summary>
	/// Returns true only when the item is the candy maker and at least one is already owned.
	/// </summary>
	public bool Is_GetCount_Candy_Maker(int _ItemCode)
	{
		if (_ItemCode != CDefine._Candy_Maker)
		{
			return false;
		}

		var tCount = BuildingMgr.GetCountOf(_ItemCode);

		if (tCount == 0)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 확인 버튼 : 편집 모드 종료
	/// </summary>
	public void ui_edit_bt_ok() // CALL BACK
	{
		// Without a selected preview, only the final check runs, which hides the panel unless the
		// user came from the shop.
		if (BuildingMgr.IsSelected_Preview())
		{
			if (!BuildingMgr.m_IsEmptyOnSelectedFloor)
			{
				// The preview is kept in a local before it is cancelled and then reselected, so
				// the user keeps editing the same building after the popup.
				var pPreview = BuildingMgr.m_Preview;
				BuildingMgr.Cancel_Preview();
				BuildingMgr.Select_Preview(pPreview, true);
				MsgBox.Popup(70000105); //건물을 설치할 수 없는 타일입니다.
				return;
			}

			var ret = BuildingMgr.Add_ByPreview_Check();
			if (ret == false)
			{
				if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
				{
					// 메시지 팝업 떠서, 건물이 놓여 있는 경우, 튜토리얼 5-3 단계 팝업을 강제로 해제 시킨다 ( 튜토리얼 버그 )
					TutorialMgr.Setting(eTutorialStep.eStep_5_3, false);
					return;
				}

				MsgBox.Popup(70000002);
				return;
			}


			var pData = BuildingMgr.m_Preview;

			// 쉐프 스토어 전용 검사
			if (pData.m_pItemData.DB_Type == (int) eDbType.ChefStore)
			{
				var ChkOverlab = ChefStoreMgr.Checking_Buy_ChefStore(pData.m_pItemData.ID);

				if (ChkOverlab)
				{
					MsgBox.Popup(70000851);
					return;
				}
			}

			if (Is_GetCount_Candy_Maker(pData.m_pItemData.ID)) // 소유하고 있는 캔디 메이커가 있을 경우
			{
				MsgBox.Popup(70000895); //이미 캔디 메이커가 있습니다
				return;
			}

			// 튜토리얼 구매
			TutorialMgr.NextTutorialStep();

			// Price checks run only online. Tutorial step 5_4 deducts a fixed 36 coins locally,
			// and shop entry runs Check_Price, closing the panel when funds are short.
			if (Global.__IsOnlineMode)
			{
				// 비용 연산
				if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_4))
				{
					var OrgCoin5 = Global.m_MyInfo.GetCoin();
					Global.m_MyInfo.SetCoin(OrgCoin5 - 36);
				}

				else if (BuildingMgr.m_IsEnterFromShop)
				{
					if (!Check_Price())
					{
						Hide();
						return;
					}
				}
			}

			// A scale change defers the request to the payment callback, and clearing m_pNextClick
			// makes that callback hide the panel.
			if (BuildingMgr.IsChangeScale())
			{
				m_pNextClick = null; // 코인 연산, 패킷 전송
				Popup_Ask_To_ChangeScale();
				return;
			}
			BuildingMgr.Send_Buy_or_Move();
		}

		// 연속으로 설치할 수 있게 종료 대신, 리스트가 갱신되도록 한다.
		if (!BuildingMgr.m_IsEnterFromShop)
		{
			Hide();
		}
	}

	#endregion // 버튼 : ubg ' ui_edit_bt_ok '


	/// <summary>
	/// 취소 버튼 : 편집 모드 종료
	/// </summary>
	public void ui_edit_bt_cancel() // CALL BACK
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}


		Hide();
		// Collision tiles are hidden after Hide, and shop entry reopens the shop in edit mode.
		CollisionTileMgr.Show(false);

		if (BuildingMgr.m_IsEnterFromShop)
		{
			UiMain.ShowShoprenewal_EditMode();
		}
	}

	#region ⑦ 선택 건물 돌리기 ui_edit_bt_rotate

	/// <summary>
	/// 회전 버튼 : 건물의 회전 버튼
	/// </summary>
	// CALL BACK FUNCTION
	public void ui_edit_bt_rotate()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}

		// Rotation applies only while a preview is selected.
		if (BuildingMgr.IsSelected_Preview())
		{
			BuildingMgr.AutoChangeDir_Preview();
		}
	}

	/// <summary>
	/// 카메라 버튼 : 상점 카메라 방향 전환
	/// </summary>
	public void ui_edit_bt_camera()
	{
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
		{
			return;
		}

		// The camera does not turn at the long distance setting; after a side rotation, the quest
		// manager is told that a rotation happened.
		if (Global.Get_DistanceType() == eDistanceType.Long)
		{
			return;
		}


		Global.GetCameraControl().Rotate_To_Side();

		QuestMgr.SnowGlove_Rotation_QuestComplete();
	}

	#endregion // ⑦ 선택 건물 돌리기 ui_edit_bt_rotate

	#endregion
}

/* - NOTE -
01. 플래그 값을 이용하여 버튼 컨트롤을 한다. ( Enable_Scale , Enable_Rotate )
*/
// EoF
