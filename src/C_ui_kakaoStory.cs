/// <summary>
/// Offers a screenshot post. The button hides all UI, then outside the editor waits one second
/// before capturing and opening the post image, and both paths end by restoring the default UI.
/// </summary>
public class C_ui_kakaoStory : UiBase {

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        Initialize_text(m_pGO, "ui_kakaoStory_txt_bt", 70000591);

    }

    public void ui_kakaoStory_bt_bt()
    {
        UiMain.HideAll();
        if (Util.isEditor == true)
        {
            UiMain.Show_DefaultUI(true);
        }
        else
        {
            Invoke("ScreenShot_RightNow", 1f);
        }
   }

    void ScreenShot_RightNow()
    {
        PhonePlugin.CaptureScreenshot();
        UiMain.Open_Post_Image(eTypeOfPost.ScreenShot, 0, false);
        UiMain.Show_DefaultUI(true);
    }

    public void ui_kakaoStory_bt_cancel()
    {
        Hide();
        UiMain.Show_DefaultUI(true);
    }
}
