/*
 * Drives the sign-up form where a new player picks a nickname, an age band and a sex, and can
 * enter a recommender. Initiaize must run first: it finds every label and input by scene name,
 * fills their texts from the common string table, and selects the teens band and female as
 * defaults. Age and sex choices are written straight into Global.m_MyInfo. The sign button
 * therefore only validates the nickname and sends it, with those stored values, in an
 * account-creation packet. The recommender popup checks its nickname with the same rules and sends
 * a separate check packet.
 */
using UnityEngine;


public class C_ui_login_signin : MonoBehaviour
{
    /// <summary>
    /// Index of each age label in m_text_Age. Max is the array length, and _private is the "no
    /// answer" label that ColorOn_Text_Age never recolors.
    /// </summary>
    public enum eAgeText
    {
        _age0,
        _age1,
        _age2,
        _age3,
        _age4,
        _private,
        Max,
    }
    public enum eSexText
    {
        _female,
        _male,
        _private,
        Max,
    }
    //============================================
    UILabel[] m_text_Age = new UILabel[(int)eAgeText.Max];
    UIInput m_SignIn_NickName;
	// 中表示する内容
	UILabel m_LB_NickName_Msg;
	UIInput m_Input;
    D_string_common m_StringData;

    /// <summary>
    /// Set back to true by Initiaize, so OnChangedMsgPopup clears the field only on the first
    /// change after that.
    /// </summary>
    bool _IsFirstClick = true; //첫번째 Msg Popup을

    GameObject m_GO_RC;
    UIInput m_GO_RC_Input;
    GameObject m_GO_Show_RC;
    UILabel m_GO_RC_Desc;

	// 登録ボタンの文字色

    public bool m_IsPopup_RC;
    Color m_Color_on;
    Color m_Color_off;

    GameObject m_pGO;

    /// <summary>
    /// Handler for the nickname input's change event. The first change after Initiaize empties both
    /// the message label and the input, then it does nothing until Initiaize runs again.
    /// </summary>
    public void OnChangedMsgPopup(string inputString)
    {
        if (_IsFirstClick)
        {
            UIInput input = m_SignIn_NickName;
            string na = string.Empty;

            m_LB_NickName_Msg.text = na;
            input.text = na;
            _IsFirstClick = false;
        }
    }

    public void Initiaize(ref GameObject _GO)
    {
        m_pGO = _GO;
        //닉네임 초기화(UIInput)
        m_SignIn_NickName = GameObject.Find("ui_nickname_bt_nickname").GetComponent<UIInput>();
        m_SignIn_NickName.text = string.Empty;

        m_SignIn_NickName.onChange = new UIInput.OnChange(this.OnChangedMsgPopup);
        _IsFirstClick = true;

        m_LB_NickName_Msg = GameObject.Find("ui_nickname_txt_nickname").GetComponent<UILabel>();

		// 文字データの読み込み
		csvLoader.Initialize();
		m_StringData = csvLoader.m_string_common;

        DGColor dg = this.gameObject.GetComponent<DGColor>();

        // Colors for selected and unselected age labels come from the DGColor component on this
        // object, under the keys "on" and "off".
        m_Color_on = dg.GetColor("on");
        m_Color_off = dg.GetColor("off");

        m_text_Age[(int)eAgeText._age0] = GameObject.Find("ui_nickname_txt_age0").GetComponent<UILabel>();
        m_text_Age[(int)eAgeText._age1] = GameObject.Find("ui_nickname_txt_age1").GetComponent<UILabel>();
        m_text_Age[(int)eAgeText._age2] = GameObject.Find("ui_nickname_txt_age2").GetComponent<UILabel>();
        m_text_Age[(int)eAgeText._age3] = GameObject.Find("ui_nickname_txt_age3").GetComponent<UILabel>();
        m_text_Age[(int)eAgeText._age4] = GameObject.Find("ui_nickname_txt_age4").GetComponent<UILabel>();
        m_text_Age[(int)eAgeText._private] = GameObject.Find("ui_nickname_txt_ageNone").GetComponent<UILabel>();

        m_text_Age[(int)eAgeText._age0].text = m_StringData.GetName(70000148);
        m_text_Age[(int)eAgeText._age1].text = m_StringData.GetName(70000149);
        m_text_Age[(int)eAgeText._age2].text = m_StringData.GetName(70000150);
        m_text_Age[(int)eAgeText._age3].text = m_StringData.GetName(70000151);
        m_text_Age[(int)eAgeText._age4].text = m_StringData.GetName(70000152);
        m_text_Age[(int)eAgeText._private].text = m_StringData.GetName(70000153);

        // Defaults go through the setters so that Global.m_MyInfo and the age label colors start
        // out in sync.
        SetAge(eAge._10s);
        SetSex(eSex._female);

        GameObject.Find("ui_nickname_txt_ageTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000146);
        GameObject.Find("ui_nickname_txt_sexTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000147);
        GameObject.Find("ui_nickname_txt_title").GetComponent<UILabel>().text = m_StringData.GetName(70000143);
        GameObject.Find("ui_nickname_txt_nickTitle").GetComponent<UILabel>().text = m_StringData.GetName(70000144);

        GameObject.Find("ui_nickname_txt_nickname").GetComponent<UILabel>().text = string.Empty;
        m_Input = GameObject.Find("ui_nickname_bt_nickname").GetComponent<UIInput>();

        // Selecting the field clears the placeholder text written on the next line.
        m_Input.onSelection = new UIInput.OnSelection(this.OnSelectSearchInput);
        m_Input.text = m_StringData.GetName(70000145);

        m_GO_RC = GameObject.Find("ui_nickname_popup");
        m_GO_RC_Input = GameObject.Find("ui_nickname_bt_popupNick").GetComponent<UIInput>();
        // The recommender input gets the same select-to-clear behavior for its own placeholder.
        m_GO_RC_Input.onSelection = new UIInput.OnSelection(this.OnSelect_RC_Input);
        m_GO_RC_Input.text = m_StringData.GetName(70000466);

        m_GO_RC_Desc = GameObject.Find("ui_nickname_txt_eventData").GetComponent<UILabel>();

        m_GO_Show_RC = GameObject.Find("ui_nickname_bt_event");

        Show_Popup_recommand(false);

        Util.Initialize_text(m_pGO, "ui_nickname_txt_sexNone", 70000153);
        Util.Initialize_text(m_pGO, "ui_nickname_txt_event", 70000600 );

        Util.Initialize_text(m_pGO, "ui_nickname_txt_eventData", 70000601);
        Util.Initialize_text(m_pGO, "ui_nickname_txt_eventTitle", 70000602);

        Util.Initialize_text(m_pGO, "ui_nickname_txt_sign", 70000603);
        Util.Initialize_text(m_pGO, "ui_nickname_txt_popupCancel", 70000236);
        Util.Initialize_text(m_pGO, "ui_nickname_txt_popupOk", 70000604);
        Util.Initialize_text(m_pGO, "ui_nickname_txt_popupTitle", 70000602);

        if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer ||
           UnityEngine.Application.platform == RuntimePlatform.OSXEditor)
            m_IsPopup_RC = true;
    }


    void OnSelectSearchInput()
    {
        m_Input.text = string.Empty;
    }

    void OnSelect_RC_Input()
    {
        m_GO_RC_Input.text = string.Empty;
    }


    /// <summary>
    /// First sets every age label except the private one to the off color, then lights the label
    /// that matches _e. eAge._private falls to the default case, so every label stays off.
    /// </summary>
    void ColorOn_Text_Age(eAge _e)
    {
        for (int i = 0; i < (int)eAgeText.Max; i++)
        {
            if (i == (int)eAgeText._private)
                continue;

            m_text_Age[i].color = m_Color_off;
        }

        switch (_e)
        {
            case eAge._10s: m_text_Age[(int)eAgeText._age0].color = m_Color_on; break;
            case eAge._20s: m_text_Age[(int)eAgeText._age1].color = m_Color_on; break;
            case eAge._30s: m_text_Age[(int)eAgeText._age2].color = m_Color_on; break;
            case eAge._40s: m_text_Age[(int)eAgeText._age3].color = m_Color_on; break;
            case eAge._50s: m_text_Age[(int)eAgeText._age4].color = m_Color_on; break;
            default: break;
        }
    }




    public void SetSex(eSex _e)
    {
        Global.m_MyInfo.m_Sex = _e;
    }
    public void SetAge(eAge _e)
    {
        Global.m_MyInfo.m_Age = _e;
        ColorOn_Text_Age(_e);
    }

    /// <summary>
    /// Returns true when the nickname is rejected, after showing the matching popup. Checks run in
    /// order and the first failure wins. The length must be 2 to 12 characters: "A" fails and
    /// "Abcdefghijkl" passes. Then special characters are checked. Last, the chat-filter entry
    /// looked up by the nickname rejects it only if the nickname contains that entry's Bad_Chat
    /// text.
    /// </summary>
    bool _Check_Invaild_ID(string _Nick)
    {
        Util.Log("_Check_Invaild_ID = " + _Nick);
        if (2 > _Nick.Length || _Nick.Length > 12)
        {
            MsgBox.Popup(70000097);
            return true;
        }
        else if (CheckWordMgr.Is_Special(_Nick))
        {
            MsgBox.Popup(70000184);
            return true;
        }
		else if ( csvLoader.m_chat_mod.GetData(_Nick) != null && _Nick.Contains( csvLoader.m_chat_mod.GetData(_Nick).Bad_Chat) )
		{
			MsgBox.Popup(70000186);
			return true;
		}

        Util.Log("_Check_Invaild_ID = " + _Nick + ", [ OK ]");


        return false;
    }


    /// <summary>
    /// Sends the last connected account type, the device UUID, the nickname, and the sex and age
    /// stored in Global.m_MyInfo, with each enum narrowed to a byte. The form stays open when
    /// validation fails and hides right after the send call.
    /// </summary>
    public void ui_nickname_bt_sign()
    {
		string _Nick = m_SignIn_NickName.text;

        Util.Log("ui_nickname_bt_sign() --- \n my Nick =" + m_SignIn_NickName.text + "\n Len=" + _Nick.Length + "\nAge = "+ Global.m_MyInfo.m_Age +  "\n Sex = "+ Global.m_MyInfo.m_Sex);

        if (_Check_Invaild_ID(_Nick))
            return;

        eLCA _LCA = Global.m_Last_Connected_Account;
        PK_CM_NEW_MAKE_ACCOUNT _PK = new PK_CM_NEW_MAKE_ACCOUNT();
        _PK.Send((byte)_LCA, Global.m_My_UUID, _Nick, (byte)Global.m_MyInfo.m_Sex, (byte)Global.m_MyInfo.m_Age);
        _PK = null;

        this.gameObject.SetActive(false);
    }


    public void ui_nickname_bt_age0()
    {
        SetAge(eAge._10s);
    }
    public void ui_nickname_bt_age1()
    {
        SetAge(eAge._20s);
    }
    public void ui_nickname_bt_age2()
    {
        SetAge(eAge._30s);
    }
    public void ui_nickname_bt_age3()
    {
        SetAge(eAge._40s);
    }
    public void ui_nickname_bt_age4()
    {
        SetAge(eAge._50s);
    }
    /// <summary>
    /// Private age: through SetAge, ColorOn_Text_Age's default case already leaves no label lit,
    /// and the loop below sets every non-private label to the off color again.
    /// </summary>
    public void ui_nickname_bt_age5()
    {
        SetAge(eAge._private);

        for (int i = 0; i < (int)eAgeText.Max; i++)
        {
            if (i == (int)eAgeText._private)
                continue;
            
            m_text_Age[i].color = m_Color_off;
        }
    }
    public void ui_nickname_bt_sex0()
    {
        SetSex(eSex._female);
    }
    public void ui_nickname_bt_sex1()
    {
        SetSex(eSex._male);
    }
    public void ui_nickname_bt_sex2()
    {
        SetSex(eSex._private);
    }



    void ui_nickname_bt_event()
    {
        Show_Popup_recommand(true);
    }
    // _Is = true 보일때 파라메타 false 일때 안보임
    public void Enable_Button_RC_ok(bool _Is)
    {
        ObjLoader.SetEnable(this.m_GO_Show_RC.transform, _Is);
    }

    public void Show_Popup_recommand(bool _Is)
    {
        ObjLoader.Show_UI(m_GO_RC, _Is);
    }

    /// <summary>
    /// An invalid recommender nickname keeps the popup open behind the error popup. Otherwise the
    /// popup closes before the check packet is sent.
    /// </summary>
    void ui_nickname_bt_popupOk()
    {
        string _Nick = m_GO_RC_Input.text;

        if (_Check_Invaild_ID(_Nick))
            return;

        Show_Popup_recommand(false);

        PK_CM_RECOMMENDER_CHECK _PK = new PK_CM_RECOMMENDER_CHECK();
        _PK.strNick = _Nick;
        _PK.Send();
    }


    /// <summary>
    /// Uses common string 70000477 as the format string, with _str as its single argument.
    /// </summary>
    public void Set_Recommender_Name(string _str)
    {
        m_GO_RC_Desc.text = string.Format(csvLoader.m_string_common.GetName(70000477), _str);
    }



    void ui_nickname_bt_popupCancel()
    {
        // 취소 기능
        Show_Popup_recommand(false);
    }
}
