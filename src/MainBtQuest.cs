/*
 * Controls one quest button in the main scroll list. Setup caches the child widgets of a given
 * object, and SetInvoke wires every UIButtonMessage beneath a transform to call methods on this
 * component. Reflesh then sets the quest icon, timer, new badge and in-progress marker from the
 * quest code, its type and the timed quest state. Clicking clears the in-progress marker and
 * either opens the normal quest view or, for the timed constant quest, opens its panel or offers a
 * candy purchase through a yes/no popup answered in BuyDirectAlwayLimiteQuest.
 */
using UnityEngine;

public class MainBtQuest : MonoBehaviour
{
	GameObject			m_GameObject;
	int					m_QuestCode;
	bool				m_IsNew;
	bool				m_IsIng;
	QuestInfoData.QuestInfoData_enum m_QuestInfoDataType;
	TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State m_State;

	UISprite			m_ui_mainBt0_scroll_img_new;
	UISprite			m_ui_mainBt0_scroll_img_qeust;
	UILabel				m_ui_mainBt0_scroll_img_time;
	GameObject			m_ui_mainBt0_scroll_img_continue;

	D_quest_attribute._Data GetQuestData;

	public void Setup(GameObject _Obj, int _QuestCode)
	{
		m_GameObject = _Obj;
		m_QuestCode = _QuestCode;
		m_ui_mainBt0_scroll_img_new = Util.FindChild(_Obj, "ui_mainBt0_scroll_img_new").GetComponent<UISprite>();
		m_ui_mainBt0_scroll_img_qeust = Util.FindChild(_Obj, "ui_mainBt0_scroll_img_qeust").GetComponent<UISprite>();
		m_ui_mainBt0_scroll_img_time = Util.FindChild(_Obj, "ui_mainBt0_scroll_img_time").GetComponent<UILabel>();
		m_ui_mainBt0_scroll_img_continue = Util.FindChild(_Obj, "ui_mainBt0_scroll_img_continue");
	}

	public void SetInvoke(Transform _pTransform)
	{
		// The second argument includes inactive children. Each button calls the method named after
		// its own GameObject, so a child named ui_mainBt0_scroll_bt_qeust reaches the handler of
		// that name below.
		Component[] pArr = _pTransform.GetComponentsInChildren(typeof(UIButtonMessage), true);
		foreach (Component pComp in pArr)
		{
			UIButtonMessage pBtn = pComp.GetComponent<UIButtonMessage>();
			pBtn.target = gameObject;
			pBtn.functionName = pComp.gameObject.name;
		}
	}

	public void Reflesh(int _QuestCode, bool _IsNew, QuestInfoData.QuestInfoData_enum _QuestInfoDataType, TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State _State, bool _IsIng)
	{
		m_QuestCode = _QuestCode;
		m_IsNew = _IsNew;
		m_QuestInfoDataType = _QuestInfoDataType;
		m_State = _State;
		m_IsIng = _IsIng;

		// The in-progress marker is hidden first and shown again only where a branch below finds
		// the quest in progress.
		ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_continue);

		//	Event Quest
		if( m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.TimeLimit_Constant_Quest )
		{
			GetQuestData = null;
			// State values 0, 1, 3 and 4 each force the new badge off and set the icon and timer.
			// Any other value leaves the icon and timer as they were and keeps the passed-in new
			// flag. Only state 1 uses the enabled sprite and can show the in-progress marker.
			switch( TimeLimit_Constant_QuestMgr.m_MainQuestState )
			{
				case 0:
					m_IsNew = false;
					ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_time.gameObject);
					m_ui_mainBt0_scroll_img_qeust.spriteName = "20000010_dis";
					m_ui_mainBt0_scroll_img_qeust.MakePixelPerfect();
					break;
				case 1:
					m_IsNew = false;
					m_ui_mainBt0_scroll_img_qeust.spriteName = "20000010";
					m_ui_mainBt0_scroll_img_qeust.MakePixelPerfect();
					ObjLoader.SetLayer_UI( m_ui_mainBt0_scroll_img_time.gameObject );
					m_ui_mainBt0_scroll_img_time.text = TimeLimit_Constant_QuestMgr.GetTime();
					
					if(m_IsIng)
					{
						ObjLoader.SetLayer_UI( m_ui_mainBt0_scroll_img_continue );
						m_ui_mainBt0_scroll_img_continue.animation.Play("ui_mainBt0_scroll_img_continue0");
					}
						
					break;
				case 3:
					m_IsNew = false;
					m_ui_mainBt0_scroll_img_qeust.spriteName = "20000010_dis";
					m_ui_mainBt0_scroll_img_qeust.MakePixelPerfect();
					ObjLoader.SetLayer_UI(m_ui_mainBt0_scroll_img_time.gameObject);
					m_ui_mainBt0_scroll_img_time.text = TimeLimit_Constant_QuestMgr.GetTime();
					break;
				case 4:
					m_IsNew = false;
					m_ui_mainBt0_scroll_img_qeust.spriteName = "20000010_dis";
					m_ui_mainBt0_scroll_img_qeust.MakePixelPerfect();
					ObjLoader.SetLayer_UI(m_ui_mainBt0_scroll_img_time.gameObject);
					m_ui_mainBt0_scroll_img_time.text = TimeLimit_Constant_QuestMgr.GetTime();
					break;
			}
		}
		//	Normal Quest
		else
		{
			// Normal quests look up their data by code and use the character id as the sprite
			// name.
			GetQuestData = csvLoader.m_quest_attribute.GetData(_QuestCode);
			ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_time.gameObject);
			m_ui_mainBt0_scroll_img_qeust.spriteName = GetQuestData.Char_ID.ToString();
			m_ui_mainBt0_scroll_img_qeust.MakePixelPerfect();
			if(m_IsIng)
			{
				ObjLoader.SetLayer_UI( m_ui_mainBt0_scroll_img_continue );
				m_ui_mainBt0_scroll_img_continue.animation.Play("ui_mainBt0_scroll_img_continue0");
			}
		}

		if( m_IsNew )
			ObjLoader.SetLayer_UI(m_ui_mainBt0_scroll_img_new.gameObject);
		else
			ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_new.gameObject);
	}

	public void NewReflesh(bool IsNew)
	{
		m_IsNew = IsNew;
		if( m_IsNew ) 
			ObjLoader.SetLayer_UI(m_ui_mainBt0_scroll_img_new.gameObject);
		else
			ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_new.gameObject);
	}

	public void BuyDirectAlwayLimiteQuest(bool _IsOk)
	{
		if(_IsOk)
		{
			Util.Log("++++++++++BuyDirectAlwayLimiteQuest");
			int GapCandy = 0;
			// A negative gap means too little candy. For example, 30 candy against a price of 50
			// gives -20, and the popup is told 20 are missing.
			GapCandy = Global.m_MyInfo.GetCandy() - csvLoader.m_limit_quest_attribute.GetData(0).Pass_Value;
			
			Util.Log("++++++++++Candy : " + Global.m_MyInfo.GetCandy());
			Util.Log("++++++++++PassValue : " + csvLoader.m_limit_quest_attribute.GetData(0).Pass_Value);
			Util.Log("++++++++++Gap : " + GapCandy);
			
			if(GapCandy <= -1)
			{
				MsgBox.Popup_NotEnough_Candy(GapCandy * -1);							
				return;
			}

			// Sends the purchase packet only; no candy is deducted locally here.
			PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME SendPacket = new PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME();
			SendPacket.Send();	
			SendPacket = null;
		}
	}

	public void ui_mainBt0_scroll_bt_qeust()
	{
		Util.Log("QuestEvent : " + m_QuestCode);	

		// The first click clears the in-progress flag and marker and passes false for this quest
		// to UiMain.MainBt0_IngQuest.
		if(m_IsIng)
		{
			m_IsIng = false;
			ObjLoader.SetLayer_Not_Render(m_ui_mainBt0_scroll_img_continue);
			UiMain.MainBt0_IngQuest(m_QuestCode, false);
		}
		
		//	Always Limit Quest
		if( m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.TimeLimit_Constant_Quest )
		{
			// States 3 and 4 ask to buy at the first limit quest row's price, state 1 opens the
			// timed quest panel, and any other state does nothing.
			switch(TimeLimit_Constant_QuestMgr.m_MainQuestState)
			{
				case 3:
					MsgBox.Popup(string.Format(csvLoader.m_string_common.GetName(70000219), csvLoader.m_limit_quest_attribute.GetData(0).Pass_Value), ePopupStyle.YesNo, BuyDirectAlwayLimiteQuest);	//	큐스트 퀘스트를 구매하시겠습니까?
					break;
				case 4:
					MsgBox.Popup(string.Format(csvLoader.m_string_common.GetName(70000219), csvLoader.m_limit_quest_attribute.GetData(0).Pass_Value), ePopupStyle.YesNo, BuyDirectAlwayLimiteQuest);	//	큐스트 퀘스트를 구매하시겠습니까?
					break;
				case 1:
					UiMain.OpenAlway_Limit_Quest();
					break;
			}
		}
		else
		{
			UiMain.Show_Quest(m_QuestCode, C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
		}
	}
}
