/*
 * Runs the view-mode overlay. It shows the current background music name, a 12-hour clock updated
 * every frame while the game is in ViewMode, and a play/stop toggle that flips the BGM option and
 * swaps which icon is rendered.
 */
using UnityEngine;

public class C_ui_view : UiBase
{
	#region Enum
	public enum eSpr
	{
		txt_musicTxt,
		txt_time,
		Max
	};
	#endregion
	#region [Variable] -----------------------------------------------------------------------------
	private GameObject m_Go_Play;
	private GameObject m_Go_Stop;
	private UILabel	[]m_textList = new UILabel [(int)eSpr.Max];
	private string strAm = string.Empty;
	private string strPm = string.Empty;
	#endregion
	public override void Just_Show(bool _IsShow)
	{
		// Showing also resyncs the play/stop icons with the current BgmOn value.
		IsShowing = _IsShow;
		if(_IsShow)
		{
			ObjLoader.SetLayer_UI_ViewMode(m_pGO);
			Refresh_Button_Play_Stop();
		}
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
		// These two labels are found with a scene-wide GameObject.Find rather than under m_pGO.
		m_textList[(int)eSpr.txt_musicTxt]	= GameObject.Find("ui_view_txt_musicTxt").GetComponent<UILabel>();
		m_textList[(int)eSpr.txt_time]		= GameObject.Find("ui_view_txt_time").GetComponent<UILabel>();
		m_Go_Play = Util.FindChild(m_pGO, "ui_view_img_play");
		m_Go_Stop = Util.FindChild(m_pGO, "ui_view_img_stop");

		strAm = csvLoader.m_string_common.GetName(70000023);
		strPm = csvLoader.m_string_common.GetName(70000024);

	}


	/// <summary>
	/// Refresh
	/// </summary>
	public override void Refresh()
	{
		int nMusicIndex = BG_EtcMgr.m_Current_BGMCode;
		m_textList[(int)eSpr.txt_musicTxt].text = csvLoader.m_string_item.GetName(nMusicIndex);
	}


	public override void Process(float _deltaTime)
	{
		if(GameStateMgr.State != eGameState.ViewMode)
			return;
			
		int nHour = System.DateTime.Now.Hour;
		// Converts to 12-hour form: hour 0 becomes 12 and 13 becomes 1, so 13:05 renders as "
		// 01:05" followed by the PM string.
		int nHourText = nHour % 12;
		if(nHourText == 0)
			nHourText = 12;
		string strTime = string.Format(" {0:00}:{1:00}", nHourText, System.DateTime.Now.Minute);
		string strAmPm = nHour >= 12 ? strPm : strAm;

		m_textList[(int)eSpr.txt_time].text = strTime + strAmPm;
	}

	public void ui_view_bt_musicPlay()
	{
		Toggle_Play_or_Stop();
	}

	private void Toggle_Play_or_Stop()
	{
		Global.m_Option.BgmOn = !Global.m_Option.BgmOn;
		Global.Turn_OnOff_BGM(Global.m_Option.BgmOn);
		Refresh_Button_Play_Stop();
	}

	private void Refresh_Button_Play_Stop()
	{
		// While music is on the stop icon is drawn, and while it is off the play icon is.
		if(Global.m_Option.BgmOn)
		{
			ObjLoader.SetLayer_UI_ViewMode( m_Go_Stop );
			ObjLoader.SetLayer_Not_Render( m_Go_Play );
		}
		else
		{
			ObjLoader.SetLayer_UI_ViewMode( m_Go_Play );
			ObjLoader.SetLayer_Not_Render( m_Go_Stop );
		}
	}
}
