/// <summary>
/// Shows a login prompt whose body text depends on which feature opened it. Open must run after
/// Initialize, because it writes into the label that Initialize looks up. The open type it stores
/// later decides whether cancelling also hides the friend list.
/// </summary>
public class C_ui_kakaoLogin : UiBase {

    UILabel m_LB_Text;

    public OpenType m_OpenType;
    public enum OpenType
    {
        Social_OpenType,
        ShopCash_OpenType,
        Friend_OpenType,
    }

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_LB_Text = Util.FindChild(m_pGO, "ui_kakaoLogin_txt_data").GetComponent<UILabel>();

        Initialize_text(m_pGO, "ui_kakaoLogin_txt_cancel", 70000236);
        Initialize_text(m_pGO, "ui_kakaoLogin_txt_ok", 70000235);

        Initialize_text(m_pGO, "ui_kakaoLogin_txt_title", 70000631);

    }
    public void Open(OpenType _OpenType)
    {
        m_OpenType = _OpenType;
        int t_i = 0;
        switch (m_OpenType)
        {
            case OpenType.Social_OpenType:   
                t_i = 70000194;
                break; 
            case OpenType.ShopCash_OpenType:
                t_i = 70000195;
                break; 
            case OpenType.Friend_OpenType:   
                t_i = 70000196;
                break;
            // This is unreachable for the three declared values. For any other cast value it
            // returns with the label unchanged, but m_OpenType has already been overwritten.
            default:
                return;
        }

        m_LB_Text.text = csvLoader.m_string_common.GetName(t_i);
    }

    public void ui_kakaoLogin_bt_cancel()
    {
        if (m_OpenType == OpenType.Friend_OpenType)
            UiMain.Hide_FriendList();
        Hide();
    }

    public void ui_kakaoLogin_bt_kakao()
    {
        Hide();
    }
}
