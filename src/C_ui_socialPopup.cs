/*
 * Shared social popup. Initialize finds its labels, sprites, buttons, photo and effect by scene
 * name, and Refresh resets it to blank text with the single Back button. Callers then fill in
 * text, photo, icon and state backgrounds. In the OK/Cancel layout the buttons report true or
 * false to the stored close callback. Back reports false, then plays a coin and experience effect
 * with amounts stored by the coop-finish setup. Showing or hiding through Just_Show disables
 * camera scroll and zoom; Hide re-enables them unless the social tutorial is running.
 */
using UnityEngine;

public class C_ui_socialPopup : UiBase
{
    /// <summary>
    /// Values index m_textList, and Max gives the array length.
    /// </summary>
    public enum eSText
    {
        txt_data = 0,
        txt_state0,
        txt_state1,
        txt_title,
        Max,
    };
    /// <summary>
    /// Values index m_SpriteList; Show_StateBack takes the same numbers as a byte.
    /// </summary>
    public enum eSpr
    {
        img_state0 = 0,
        img_state1,
        img_state2,
        Max,
    }
    public enum eUIBtn
    {
        bt_back = 0,
        bt_cancel,
        bt_ok,
        Max,
    }
    /// <summary>
    /// Each array is sized from its enum's Max, so every named value has a slot.
    /// </summary>
    GameObject [] m_btn      = new GameObject [(int)eUIBtn.Max];
    UISprite   [] m_SpriteList = new UISprite [(int)eSpr.Max];
    UILabel    [] m_textList = new UILabel    [(int)eSText.Max];

    WebImageLoader m_pPhoto;
    GameObject     m_pPhotoBG;

    GameObject m_pPreview;
    UISprite   m_PreviewIcon;

    GameObject m_GO_Effect;

    /// <summary>
    /// Reward amounts held until Back is pressed; Refresh sets them to 0.
    /// </summary>
    int m_Get_Coin;
    int m_Get_Exp;
    PopupInfo.OnCloseCallBack m_OnCloseCallBack;

    public int NickNameKey = -1;

    public override void Initialize(eUI _UiType)
    {
        base.Initialize(_UiType);

        m_textList[(int)eSText.txt_data]  = GameObject.Find("ui_socialPopup_txt_data").GetComponent<UILabel>();
        m_textList[(int)eSText.txt_state0]= GameObject.Find("ui_socialPopup_txt_state0").GetComponent<UILabel>();
        m_textList[(int)eSText.txt_state1]= GameObject.Find("ui_socialPopup_txt_state1").GetComponent<UILabel>();
        m_textList[(int)eSText.txt_title] = GameObject.Find("ui_socialPopup_txt_title").GetComponent<UILabel>();
        m_textList[(int)eSText.txt_data].text   = string.Empty;
        m_textList[(int)eSText.txt_state0].text = string.Empty;
        m_textList[(int)eSText.txt_state1].text = string.Empty;
        m_textList[(int)eSText.txt_title].text  = string.Empty;

        m_btn[(int)eUIBtn.bt_back]    = GameObject.Find("ui_socialPopup_bt_back");
        m_btn[(int)eUIBtn.bt_ok]      = GameObject.Find("ui_socialPopup_bt_ok");
        m_btn[(int)eUIBtn.bt_cancel]  = GameObject.Find("ui_socialPopup_bt_cancel");

        m_SpriteList[(int)eSpr.img_state0]= GameObject.Find("ui_socialPopup_img_state0").GetComponent<UISprite>();
        m_SpriteList[(int)eSpr.img_state1]= GameObject.Find("ui_socialPopup_img_state1").GetComponent<UISprite>();
        m_SpriteList[(int)eSpr.img_state2]= GameObject.Find("ui_socialPopup_img_state2").GetComponent<UISprite>();
       
        m_pPhoto = Util.FindChild(m_pGO, "ui_socialPopup_img_friendBg").GetComponent<WebImageLoader>();
        // The photo starts on the image for key 0.
        m_pPhoto.SetImagePath(0);

        m_pPhotoBG = Util.FindChild(m_pGO, "ui_socialPopup_bt_photo");

        m_GO_Effect = Util.FindChild(m_pGO, "eff_LevelUp");

        m_pPreview = GameObject.Find("ui_socialPopup_img_img");

        // Button captions are read from the common string table by id.
        Initialize_text(m_pGO, "ui_socialPopup_txt_cancel"  , 70000236);
        Initialize_text(m_pGO, "ui_socialPopup_txt_ok"      , 70000235);
        Initialize_text(m_pGO, "ui_socialPopup_txt_back"    , 70000235);
    }

    /// <summary>
    /// _seq must be below eSpr.Max, which is 3; for example 1 toggles img_state1.
    /// </summary>
    public void Show_StateBack(byte _seq, bool _Show)
    {
        m_SpriteList[_seq].gameObject.SetActive(_Show);
    }

    public override void Refresh()
    {
        SetText_Middle(string.Empty);
        SetText_Title(string.Empty);
        SetText_Bottom(string.Empty);

        // Back-only layout with a null callback, so a callback stored by an earlier yes/no use
        // cannot fire.
        Set_YesNo_PopupStyle(false, null);

        Show_FriendPhoto(false, 0);

        Show_Effect_Light(false);

        m_Get_Coin = 0;
        m_Get_Exp  = 0;
    }

    public override void Just_Show(bool _IsShow)
    {
        IsShowing = _IsShow;

        if (true == _IsShow)
        {
            ObjLoader.SetLayer_UI_PopUp(this.gameObject);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.gameObject);
        }

        // Guests are hidden on every call, both when showing and when hiding.
        GuestMgr.Hide_All();

        // 카메라 스크롤 사용 금지
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
    }

    public override void Hide()
    {
        base.Hide();
        
        UiMain.Show_DefaultUI(true);
        GuestMgr.Show_All_By_Zoom();

        // While the social tutorial is running, the camera stays locked after the popup closes.
        if (false == SocialTutorialMgr.m_IsIng)
        {
            Global.Set_EnableCamScroll(true);
            Global.Set_EnableCamZoom(true);
        }
    }

    public void Show_FriendPhoto(bool _IsShow, int _FriendUkey = 0)
    {
        if (true == _IsShow)
        {
            // An icon created by the Refresh_Icon_By methods is destroyed before the photo is
            // loaded; hiding the photo leaves any icon in place.
            if (m_PreviewIcon != null)
            {
                ObjLoader.Destroy(m_PreviewIcon.gameObject);
            }

            // 웹에서 가져오기
            m_pPhoto.SetImagePath(_FriendUkey);
        }

        m_pPhoto.gameObject.SetActive(_IsShow);
        m_pPhotoBG.SetActive(_IsShow);;
    }

    /// <summary>
    /// True shows OK and Cancel and hides Back; false does the reverse. The callback is stored in
    /// both cases and replaces the previous one, null included.
    /// </summary>
    public void Set_YesNo_PopupStyle(bool _IsYesno, PopupInfo.OnCloseCallBack _OnCloseCallBack)
    {
        if (true == _IsYesno)
        {
            ObjLoader.SetLayer_UI_PopUp(m_btn[(int)eUIBtn.bt_ok]);
            ObjLoader.SetLayer_UI_PopUp(m_btn[(int)eUIBtn.bt_cancel]);
            ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_back]);
        }
        else 
        {
            ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_ok]);
            ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_cancel]);

            ObjLoader.SetLayer_UI_PopUp(m_btn[(int)eUIBtn.bt_back]);
        }

        m_OnCloseCallBack = _OnCloseCallBack;
    }

    public void SetText_Title(string _str)
    {
        m_textList[(int)eSText.txt_title].text = _str;
    }
    public void SetText_Middle(string _str)
    {
        m_textList[(int)eSText.txt_data].text = _str;
    }
    public void SetText_Bottom(string _Contents)
    {
        m_textList[(int)eSText.txt_state0].text = _Contents;
    }

    /// <summary>
    /// Reports false to the callback, if any, and then hides.
    /// </summary>
    public void ui_socialPopup_bt_cancel()
    {
        if (null != m_OnCloseCallBack)
        {
            m_OnCloseCallBack(false);
        }

        Hide();
    }

    public void ui_socialPopup_bt_ok()
    {
        if (null != m_OnCloseCallBack)
        {
            m_OnCloseCallBack(true);
        }

        Hide();
    }

    /// <summary>
    /// Back counts as a cancel, then plays the effect with the stored amounts, which are 0 after
    /// Refresh unless __Show_CoopFinishPopup set them.
    /// </summary>
    public void ui_socialPopup_bt_back()
    {
        ui_socialPopup_bt_cancel();

        GetEffectMgr.Create_On_Center(m_Get_Coin, m_Get_Exp);
    }

    public void ui_socialPopup_bt_photo()
    {
        // 안함
    }

    /// <summary>
    /// Builds the preview icon from the item attribute table's route and icon name. An unknown code
    /// is logged and leaves no icon, because the old one was already destroyed.
    /// </summary>
    public void Refresh_Icon_By_BuildingCode(int _ItemCode)
    {
        if (m_PreviewIcon != null)
        {
            ObjLoader.Destroy(m_PreviewIcon.gameObject);
        }

        D_item_i_attribute._Data Temp_Item_i_attribute = csvLoader.m_item_i_attribute.GetData(_ItemCode);
        if (null == Temp_Item_i_attribute)
        {
            Util.Log("@@@@ Refresh_ByBuildingData error , itemCode :" + _ItemCode);
            return;
        }
        GameObject Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", Temp_Item_i_attribute.UI_Route, m_pPreview.transform);

        m_PreviewIcon = Icon.GetComponent<UISprite>();

        m_PreviewIcon.spriteName = Temp_Item_i_attribute.UI_Icon_Name.ToString();
        m_PreviewIcon.MakePixelPerfect();

        ObjLoader.SetLayer_UI_PopUp(Icon);
    }

    /// <summary>
    /// Always uses the cook icon prefab, with the numeric id as the sprite name; for example 12
    /// becomes "12".
    /// </summary>
    public void Refresh_Icon_By_CookID(int _CodeID)
    {
        if (m_PreviewIcon != null)
        {
            ObjLoader.Destroy(m_PreviewIcon.gameObject);
        }

        GameObject Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_cook0", m_pPreview.transform);

        m_PreviewIcon = Icon.GetComponent<UISprite>();

        m_PreviewIcon.spriteName = _CodeID.ToString();
        m_PreviewIcon.MakePixelPerfect();

        ObjLoader.SetLayer_UI_PopUp(Icon);
    }

    public void Refresh_Middle_Text_By_BuildingData(int _stringCode, BuildingData _BuildingData)
    {
        string str_ItemName = string.Empty;
        string str_content = csvLoader.m_string_common.GetName(_stringCode);
        string str_FormatContent = string.Empty;

        str_ItemName = csvLoader.m_string_item.GetData(_BuildingData.GetItemCode()).Name;

        // Only two string ids get placeholders filled: 70000047 takes the nickname, and 70000033
        // takes the level and then the nickname. Any other id leaves the middle text empty.
        switch(_stringCode)
        {
            case 70000047:
                {
                    str_FormatContent = string.Format(str_content, _BuildingData.m_FriendInfo.NickName);
                }
                break;
            case 70000033:
                {
                    str_FormatContent = string.Format(str_content, _BuildingData.m_FriendInfo.Level, _BuildingData.m_FriendInfo.NickName);
                }
                break;
        }

        SetText_Middle(str_FormatContent);
    }

    /// <summary>
    /// Fills in the coop-finish contents: title, friend id, the coin and experience line, the
    /// friend photo, state background 1 alone, and the light effect. It also keeps the amounts for
    /// Back, but changes neither the button layout nor visibility.
    /// </summary>
    public void __Show_CoopFinishPopup(int Friend_UserKey, string szID, int _GetCoin, int _GetExp)
    {
        string str_Title = csvLoader.m_string_common.GetName(70000164);
        SetText_Title(str_Title);

        string str_ID = csvLoader.m_string_common.GetName(70000021);
        string str_middle = string.Format(str_ID, szID);
        SetText_Middle(str_middle);

        string str_Content = csvLoader.m_string_common.GetName(70000166);
        string str_CoinAndExp = string.Format(str_Content, _GetCoin, _GetExp);
        SetText_Bottom(str_CoinAndExp);

        Show_FriendPhoto(true, Friend_UserKey);

        Show_StateBack((byte)(0), false);
        Show_StateBack((byte)(1), true);
        Show_StateBack((byte)(2), false);

        Show_Effect_Light(true);

        m_Get_Coin = _GetCoin;
        m_Get_Exp  = _GetExp;
    }

    void Show_Effect_Light(bool _Is)
    {
        ObjLoader.Show_UI(m_GO_Effect, _Is);
    }
}
