#region

using System;
using UnityEngine;

#endregion

/// <summary>
/// ==================================================== C_ui_eventPopup
/// </summary>
public class C_ui_eventPopup : UiBase
{
    #region Fields

    private UILabel m_LB_CountOf_RC;        // 생성된 레이블을 담는 변수
    private int m_CountOf_RC;               // 추천인 수를 매개변수로 보냄
    private UISprite m_SP_Img;              // 이미지

    private UICheckbox m_CB_CheckBox;
    private int m_Cur_Page;                 // 현재 페이지 (국가별)

    private int m_Page_Of_RC = 1;           // 추천인 이벤트 사용 페이지
    private int m_Max_Page = 4;             // 총 사용하는 페이지

    public int NextFlag;

    public bool m_IsSend_Count_Of_RC;       /* 추천인 이벤트 시작을 알리는 플래그로, 추천인 이벤트가 등록되기 전까지는 false인 상태 */
    // (CM_INIT 를 Recv 후부터 보낸다.)

    #endregion

    #region Methods

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_LB_CountOf_RC = Util.FindChild(m_pGO, "ui_eventPopup_txt_data").GetComponent<UILabel>();
        m_SP_Img = Util.FindChild(m_pGO, "ui_eventPopup_img_eventImg").GetComponent<UISprite>();
        m_CB_CheckBox = Util.FindChild(m_pGO, "ui_eventPopup_bt_check").GetComponent<UICheckbox>();


        Initialize_text(m_pGO, "ui_eventPopup_txt_event0", 70000719);
        Initialize_text(m_pGO, "ui_eventPopup_txt_event1", 70000720);
        Initialize_text(m_pGO, "ui_eventPopup_txt_event2", 70000721);
        Initialize_text(m_pGO, "ui_eventPopup_txt_event3", 70000722);

        Initialize_text(m_pGO, "ui_eventPopup_txt_check", 70000723);
        Initialize_text(m_pGO, "ui_eventPopup_txt_ok", 70000235);
    }

    public void Open()
    {
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);


        if (Global.m_Is_NoMore_Today)
        {
            m_CB_CheckBox.startsChecked = Global.m_Is_NoMore_Today;
        }
        
        // The recommender-count request is sent at most once for this popup instance, because the
        // flag is never reset here.
        if ( m_IsSend_Count_Of_RC == false )
        {
            var pG = new PK_CM_RECOMMENDER_COUNT( );

            pG.Send();

            pG = null;

            m_IsSend_Count_Of_RC = true;
        }
    }

    public override void Hide()
    {
        base.Hide();

        Global.Set_EnableCamScroll( true );
        Global.Set_EnableCamZoom( true );

		// Flags 1 and 2 both send the daily check event once, while the count is in the range [0,
		// _Max_Daily_Event_Count). Otherwise they clear the flag, and only flag 2 also moves the
		// tutorial on to step 9-1.
		if (Global.m_OpenPopupFlag == 2)
		{
			if( DailyEventMgr.m_byDailyEventCount >= 0
			   && DailyEventMgr.m_byDailyEventCount < CDefine._Max_Daily_Event_Count 
			   && !Global.m_Sent_Daily_Event)
			{
				var pG = new PK_CM_DAILY_CHECK_EVENT( );
				pG.Send();
				pG = null;
				Global.m_Sent_Daily_Event = true;
			}
			else
			{
				// [새로운 팝업추가를 위한 코드 및 공지가 떠야할 때조건체크 후 창 생성을 위한 코드] - ☆
				Global.m_OpenPopupFlag = 0;

				TutorialMgr.ProcessingStep_9_1();
			}
		}
		else if (Global.m_OpenPopupFlag == 1) // 이벤트 창 출력이 필요할 때
		{
			if( DailyEventMgr.m_byDailyEventCount >= 0
			   && DailyEventMgr.m_byDailyEventCount < CDefine._Max_Daily_Event_Count 
			   && !Global.m_Sent_Daily_Event)
			{
				var pG = new PK_CM_DAILY_CHECK_EVENT( );
				pG.Send();
				pG = null;
				Global.m_Sent_Daily_Event = true;
			}
			else
			{
				// [새로운 팝업추가를 위한 코드 및 공지가 떠야할 때조건체크 후 창 생성을 위한 코드] - ☆
				Global.m_OpenPopupFlag = 0;
			}
		}
    
	}

    #region 국가 탭, switch(국가코드) 활용, Enum 상수화, 파일 제이슨화 문제가 많으므로, 배열ID 및 하드 코딩을 이용함

    /// <summary>
    /// Tap( Switch )를 내부 인덱스로 표현하여 계산
    /// </summary>
    /// <param name="_Num">UiBase 버튼 이미지에 붙은 enum 값, 각종 매개변수로 가능</param>
    public void Push_Tap(byte _Num)
    {
        // 버튼 제한, 허용 범위 이내인지 확인 - ☆
        if (_Num >= m_Max_Page)
        {
            return;
        }

        m_Cur_Page = _Num; // 상수화가 가능하지만, 인덱스 번호를 그대로 넘겨줌
        m_SP_Img.Set("eventPopup_img_event" + _Num); // 이미지의 따른 맞춰 변화 처리

        // Re-applying the stored count shows it only on the recommender page and blanks the label
        // on every other page.
        Set_Count_Of_Recommender(m_CountOf_RC);
    }

    #endregion // 국가 탭, switch(국가코드) 활용 ,Enum 상수화, 파일 제이슨화 고려

    #region ui_eventPopup_bt_check

    public void ui_eventPopup_bt_check() // CALL BACK
    {
        Util.Log(" PUSH -->    public void ui_eventPopup_bt_check()");
        Global.m_Is_NoMore_Today = !Global.m_Is_NoMore_Today;
    }

    #endregion

    #region ui_eventPopup_bt_event0

    public void ui_eventPopup_bt_event0() // CALL BACK
    {
        Push_Tap(0);
    }

    #endregion

    #region ui_eventPopup_bt_event1

    public void ui_eventPopup_bt_event1() // CALL BACK
    {
        Push_Tap(1);
    }

    #endregion

    #region ui_eventPopup_bt_event2

    public void ui_eventPopup_bt_event2() // CALL BACK
    {
        Push_Tap(2);
    }

    #endregion

    #region ui_eventPopup_bt_event3

    public void ui_eventPopup_bt_event3() // CALL BACK
    {
        Push_Tap(3);
    }

    #endregion

    #region ui_eventPopup_bt_go

    public void ui_eventPopup_bt_go() // CALL BACK
    {
        // Only page 3 has a link, and the URL comes from string 70000465.
        if (m_Cur_Page == 3)
        {
            var tURL = csvLoader.m_string_common.GetName(70000465);
            Application.OpenURL( tURL );


        }
    }

    #endregion

    #region ui_eventPopup_bt_ok

    public void ui_eventPopup_bt_ok() // CALL BACK
    {
        Hide();

        // The date is recorded only when the "don't show again today" option is on, and the save
        // still runs either way.
        if (Global.m_Is_NoMore_Today)
        {
            // Stores today's date as a yyyymmdd integer. For example, 5 March 2024 becomes
            // 2024*10000 + 3*100 + 5 = 20240305.
            Global.m_OpenEvent_Date = (DateTime.Now.Year*10000) + (DateTime.Now.Month*100) + DateTime.Now.Day;
        }

        SaveMgr.Save();
    }

    #endregion ui_eventPopup_bt_ok

    #region Set_Count_Of_Recommender

    /// <summary>
    /// 추천인 수 만큼, 레이블의 인수로 표시된다.
    /// 기존 레이블에 인수가 표시된 상태에서 다른 페이지에 재진입 하여, Count 가 갱신되면 피치못할 사유로 덧붙여버리므로 백지화 + 출력을 함.
    /// </summary>
    /// <param name="_num">받아온 추천인 수를 매개변수로 전달한다.</param>
    public void Set_Count_Of_Recommender(int _num)
    {
        m_CountOf_RC = _num; // 해당 추천인 인원수를 대입하고 초기화

        // The label is replaced each time rather than appended to, so switching pages never stacks
        // count text.
        if (m_Cur_Page == m_Page_Of_RC)
        {
            var tString = string.Format(csvLoader.m_string_common.GetName(70000471), m_CountOf_RC); // 텍스트 값을 + 인수로 작동
            m_LB_CountOf_RC.text = tString; // 텍스트 출력
        }
        else
        {
            m_LB_CountOf_RC.text = string.Empty; // 빈 칸 출력
        }
    }

    #endregion

    #endregion
}
// EoC
