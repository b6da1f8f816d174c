using UnityEngine;

/// <summary>
/// Main quest window (ui_quest), one quest of one chef at a time.
/// First: the start talk, page by page; OK on the last page takes the quest (state 1).
/// Ing: the progress, with a candy button that ends the mission at once.
/// End: the end talk and the rewards; OK collects them (PK_CM_COMPLETE_QUEST).
/// </summary>
public class C_ui_quest : UiBase
{
	public enum Quest_Ui_State
	{
		Quest_UI_First,
		Quest_UI_Ing,
		Quest_UI_End,
	}

	const int MAX_START_PAGE = 6;

	#region MEMBER_VARIABLES
	UISprite m_Spr_Cha;
	UISprite m_Spr_Img;
	UILabel m_LB_Data;
	UILabel m_LB_Count;
	UILabel m_LB_Coin;
	UILabel m_LB_Exp;
	UILabel m_LB_Candy;

	GameObject m_GO_Reward;
	GameObject m_Bt_Candy;

	int m_QuestID;
	Quest_Ui_State m_State;
	D_quest_attribute._Data m_pData;

	// Start talk: string IDs and images of the pages that are filled in, and the page shown.
	int[] m_StartString = new int[MAX_START_PAGE];
	string[] m_StartImg = new string[MAX_START_PAGE];
	int m_PageCount;
	int m_Page;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Spr_Cha = Util.FindChild(m_pGO, "ui_quest_img_cha").GetComponent<UISprite>();
		m_Spr_Img = Util.FindChild(m_pGO, "ui_quest_img_step").GetComponent<UISprite>();
		m_LB_Data = Util.FindChild(m_pGO, "ui_quest_txt_data").GetComponent<UILabel>();
		m_LB_Count = Util.FindChild(m_pGO, "ui_quest_txt_count").GetComponent<UILabel>();
		m_LB_Coin = Util.FindChild(m_pGO, "ui_quest_txt_coin").GetComponent<UILabel>();
		m_LB_Exp = Util.FindChild(m_pGO, "ui_quest_txt_exp").GetComponent<UILabel>();
		m_LB_Candy = Util.FindChild(m_pGO, "ui_quest_txt_candy").GetComponent<UILabel>();

		m_GO_Reward = Util.FindChild(m_pGO, "ui_quest_reward");
		m_Bt_Candy = Util.FindChild(m_pGO, "ui_quest_bt_candy");

		Initialize_text(m_pGO, "ui_quest_txt_ok", 70000235);

		ObjLoader.SetInvoke(m_pGO.transform);
	}

	public override void Show()
	{
		base.Show();
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
	}

	public override void Hide()
	{
		base.Hide();
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
	}
	#endregion

	#region USER_DEFINE
	public void Open(int _QuestID, Quest_Ui_State _State)
	{
		m_QuestID = _QuestID;
		m_State = _State;
		m_pData = csvLoader.m_quest_attribute.GetData(_QuestID);

		if (m_pData == null)
		{
			Hide();
			return;
		}

		m_Spr_Cha.spriteName = m_pData.Char_ID.ToString();
		m_Spr_Cha.MakePixelPerfect();

		switch (m_State)
		{
			case Quest_Ui_State.Quest_UI_First:
				Setting_Start_Pages();
				m_Page = 0;
				Show_Page();
				break;

			case Quest_Ui_State.Quest_UI_Ing:
				Show_Step(m_pData.Step_Ing_String_ID, m_pData.Step_Ing_Img);
				break;

			case Quest_Ui_State.Quest_UI_End:
				Show_Step(m_pData.Step_End_String_ID, m_pData.Step_End_Img);
				break;
		}

		// Progress and the candy pass only while the quest runs, rewards only at its end.
		if (m_State == Quest_Ui_State.Quest_UI_Ing)
		{
			m_LB_Count.text = QuestMgr.GetCurrent_Misson_Value(m_QuestID) + "/" + m_pData.Misson_Value;
			m_LB_Candy.text = FIcon._CandyIcon() + m_pData.Pass_Value;
			ObjLoader.Show_UI(m_LB_Count.gameObject, true);
			// Pass_Check 0 hides the pass, as in the time-limited quest table.
			ObjLoader.Show_UI(m_Bt_Candy, m_pData.Pass_Check != 0);
		}
		else
		{
			ObjLoader.Show_UI(m_LB_Count.gameObject, false);
			ObjLoader.Show_UI(m_Bt_Candy, false);
		}

		if (m_State == Quest_Ui_State.Quest_UI_End)
		{
			m_LB_Coin.text = FIcon._CoinIcon() + m_pData.Reward_Coin;
			m_LB_Exp.text = m_pData.Reward_Exp.ToString();
			ObjLoader.Show_UI(m_GO_Reward, true);
		}
		else
		{
			ObjLoader.Show_UI(m_GO_Reward, false);
		}
	}

	void Setting_Start_Pages()
	{
		int[] _String = { m_pData.Step_Start_String_ID_01, m_pData.Step_Start_String_ID_02, m_pData.Step_Start_String_ID_03,
						  m_pData.Step_Start_String_ID_04, m_pData.Step_Start_String_ID_05, m_pData.Step_Start_String_ID_06 };
		string[] _Img = { m_pData.Step_Start_Img_01, m_pData.Step_Start_Img_02, m_pData.Step_Start_Img_03,
						  m_pData.Step_Start_Img_04, m_pData.Step_Start_Img_05, m_pData.Step_Start_Img_06 };

		// The pages run up to the first empty string ID.
		m_PageCount = 0;
		for (int i = 0; i < MAX_START_PAGE; i++)
		{
			if (_String[i] == 0)
				break;

			m_StartString[m_PageCount] = _String[i];
			m_StartImg[m_PageCount] = _Img[i];
			m_PageCount++;
		}
	}

	void Show_Page()
	{
		if (m_PageCount == 0)
		{
			Show_Step(0, string.Empty);
			return;
		}
		Show_Step(m_StartString[m_Page], m_StartImg[m_Page]);
	}

	void Show_Step(int _StringID, string _Img)
	{
		m_LB_Data.text = Get_QuestText(_StringID);

		if (string.IsNullOrEmpty(_Img))
		{
			ObjLoader.Show_UI(m_Spr_Img.gameObject, false);
		}
		else
		{
			ObjLoader.Show_UI(m_Spr_Img.gameObject, true);
			m_Spr_Img.spriteName = _Img;
			m_Spr_Img.MakePixelPerfect();
		}
	}

	static string Get_QuestText(int _StringID)
	{
		if (_StringID == 0)
			return string.Empty;

		D_string_quest._Data pString = csvLoader.m_string_quest.GetData(_StringID);
		if (pString == null)
			return string.Empty;
		return pString.Desc;
	}

	/// <summary>
	/// Chef slot of a quest: the ten-thousands digit of its ID (QuestMgr.CheckingDuplicate).
	/// </summary>
	byte Get_Slot()
	{
		return (byte)((m_QuestID / 10000) % 10);
	}
	#endregion

	#region OTHER_FUNCTION
	public void ui_quest_bt_ok()
	{
		switch (m_State)
		{
			case Quest_Ui_State.Quest_UI_First:
				if (m_Page + 1 < m_PageCount)
				{
					m_Page++;
					Show_Page();
					return;
				}

				Hide();
				// The shop the quest points to opens once the server has taken the quest
				// (PK_MC_UPDATE_INGQUEST_STATE).
				Global.m_MyInfo.m_DirectGoShop = m_pData.IsGoShop;
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(Get_Slot(), m_QuestID,
					(byte)eDefine.HaveQuest_Progress_State, QuestMgr.GetCurrent_Misson_Value(m_QuestID));
				break;

			case Quest_Ui_State.Quest_UI_Ing:
				Hide();
				break;

			case Quest_Ui_State.Quest_UI_End:
				Hide();
				PacketSendMgr.Send_PK_CM_COMPLETE_QUEST(Get_Slot(), m_QuestID);
				break;
		}
	}

	/// <summary>
	/// Ends the mission for Pass_Value candy; the answer opens the end window (QuestMgr.SetEnding).
	/// </summary>
	public void ui_quest_bt_candy()
	{
		int _Gap = m_pData.Pass_Value - Global.m_MyInfo.GetCandy();
		if (_Gap > 0)
		{
			MsgBox.Popup_NotEnough_Candy(_Gap);
			return;
		}

		Hide();
		PacketSendMgr.Send_PK_CM_USE_CANDY_END_QUEST(Get_Slot(), m_QuestID, (byte)eDefine.HaveQuest_End_State);
	}

	public void ui_quest_bt_end()
	{
		Hide();
	}
	#endregion
}
