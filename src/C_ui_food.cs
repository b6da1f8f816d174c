#region
using UnityEngine;
#endregion


/// <summary>
/// ==================================================== C_ui_food
/// </summary>

public class C_ui_food : UiBase // UiBase 를 상속받았다.
{
    #region Fields

    public RecipeData m_Reserved_RecipeData;
    public byte m_Reserved_Recipe_Index;

    private UISprite[] m_SpriteList = new UISprite[(int) ePS.Max];
    private UILabel[] m_Label = new UILabel[(int) eLB.Max];


    private Animation m_p2rdParent; //-- 부모

    #endregion

    #region Methods

    /// <summary>
    /// 뷰 초기화
    /// </summary>
    /// <param name="_ui"> eUI.Food </param>
    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        //-- ANIMATION
        m_p2rdParent = Util.FindChild(m_pGO, "ui_food_bt").GetComponent<Animation>();

        m_SpriteList[(int) ePS.icon_cook] = Util.FindChild(m_pGO, "ui_food_icon_cook").GetComponent<UISprite>();

        m_Label[(int) eLB.cancel] = Util.FindChild(m_pGO, "ui_food_txt_end").GetComponent<UILabel>();
        m_Label[(int) eLB.change] = Util.FindChild(m_pGO, "ui_food_txt_food").GetComponent<UILabel>();
        m_Label[(int) eLB.select] = Util.FindChild(m_pGO, "ui_food_txt_nowFood").GetComponent<UILabel>();

        m_Label[(int) eLB.cancel].text = csvLoader.m_string_common.GetName(70000257);
        m_Label[(int) eLB.change].text = csvLoader.m_string_common.GetName(70000258);
        m_Label[(int) eLB.select].text = csvLoader.m_string_common.GetName(70000259);
    }

    /// <summary>
    /// 숨기기
    /// </summary>
    public override void Hide()
    {
#if !UNITY_EDITOR
		Util.Log(" C_ui_food Hide() ");
#endif

        base.Hide();

        BuildingMgr.Release_LatestClickedBuilding();
        GuestMgr.Refresh_AllPos();
        GuestMgr.Show_All_By_Zoom();
        BuildingMgr.Show_BalloonUI_All_By_Zoom();
        BuildingMgr.Show_GaugeUI_All_By_Zoom();

		BuildingMgr.Sorting_Balloon ();

        UiMain.Show(eUI.MainBt0, true);
        UiMain.Refresh(eUI.MainBt0);
        UiMain.Show(eUI.FriendList, true);
        UiMain.Refresh(eUI.FriendList);

		// 무료 기회가 남아 있으면 아이콘을 출력
		// 다시 돌아왔을, 아닐 경우에 대한 쉐프 아이콘 처리
		if (GotchaMgr.m_Opportunity_Free > 0 ) 
		{
			GuestMgr.Show_All_Chef_Icon( true ); // 쉐프 아이콘 처리
		}
		else
		{
			GuestMgr.Show_All_Chef_Icon( false ); // 쉐프 아이콘 처리					
		}
    }

    #region Refreh_Img

    /// <summary>
    /// 이미지 Refresh
    /// </summary>
    /// <param name="_Cook_ID"> 해당 음식 이미지를 출력한다. </param>
    public void Refreh_Img(int _Cook_ID)
    {
        m_SpriteList[(int) ePS.icon_cook].Set(_Cook_ID.ToString());
    }

    #endregion

    /// <summary>
    /// 열기
    /// </summary>
    public void Open(RecipeData _RecipeData, byte _RecipeIndex)
    {
        Util.Log(" C_ui_food Open () =" + _RecipeData.m_ID);
        base.Show();

        m_Reserved_RecipeData = _RecipeData;
        m_Reserved_Recipe_Index = _RecipeIndex;

        Refreh_Img(_RecipeData.m_ID);

        // ANI
        m_p2rdParent.Play("ui_food");

        GuestMgr.Show_All_Chef_Icon( false );
        GuestMgr.Hide_All();
        BuildingMgr.Show_BalloonUI_All( false );
        BuildingMgr.Show_BalloonUI_OnEmptyTable();
        UiMain.Refresh(eUI.UserInfo0);
        UiMain.Show(eUI.MainBt0, false);
        UiMain.Show(eUI.FriendList, false);
    }

    #region Check_Tutorial

    public void Check_Tutorial()
    {
        if (TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4))
        {
            Hide();
        }
    }

    #endregion

    #region Check_EmptyTable

    public void Check_EmptyTable()
    {
        var tIsEmpty = BuildingMgr.GetCountOf_EmptyTable();
        if (tIsEmpty == 0)
        {
            // 빈 테이블이 없는 손님에 대한 음식주문에 대한 처리
            Hide();
            if (!Global.m_MyInfo.IsTutorial())
            {
                MsgMgr.AddMsg(eMsgType.BigChancePopup, true);
            }
        }
    }

    #endregion

    #region button

    public void ui_food_bt_end()
    {
        Hide();
        UiMain.Show_DefaultUI(true);
    }

    public void ui_food_bt_food()
    {
        Hide();

		UiMain.Show_RecipeBook( null );
    }

    #endregion

    #endregion


    #region Etc  -  본 클래스 제외

    #region NGUI 버튼 및 레이블 및 스프라이트 enum 인덱싱

    public enum eLB
    {
        cancel, // [ 인덱스 -> 0 ]; 배열 참조-> m_Label[(int)eLB.cancel]
        change, // [ 인덱스 -> 1 ]; 배열 참조-> m_Label[(int)eLB.change]
        select, // [ 인덱스 -> 2 ]; 배열 참조-> m_Label[(int)eLB.select]
        Max
    }

    public enum ePS
    {
        icon_cook,
        Max
    }

    #endregion // NGUI 버튼 및 레이블 및 스프라이트 enum 인덱싱

    #endregion // Etc End
}
// EoC
