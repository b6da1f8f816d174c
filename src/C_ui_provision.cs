/*
 * Terms screen that shows two web pages side by side in native web views, with one checkbox for
 * each. It moves on to Google account connection when a checkbox handler finds the other checkbox
 * checked. Initiaize finds the checkboxes. Open creates each web view on first use, wires both
 * views to the same set of handlers, and loads one URL into each. Each view appears only after its
 * page loads, and its inset callback places it on the left or right of the screen. When the flow
 * proceeds, Release tears both views down and a dated popup is shown; closing it connects the
 * account and hides this screen.
 */
using UnityEngine;

public class C_ui_provision : MonoBehaviour
{
    public enum enum_btn
    {
        bt_0,
        bt_1,
        max,
    }
    //============================================
    public UICheckbox[] m_btList = new UICheckbox[2];
    /// <summary>
    /// One native web view per page. Open creates them lazily, and Release or the should-close
    /// callbacks set the slots back to null.
    /// </summary>
    UniWebView[] _webView = new UniWebView[2] ;

    GameObject m_pGO;

    //============================================
    public C_ui_provision()
    {
        
    }
    //============================================
    public void Initiaize(ref GameObject _GO)
    {
        m_pGO = _GO;

        m_btList[0] = GameObject.Find("ui_provision_bt_0").GetComponent<UICheckbox>();
        m_btList[1] = GameObject.Find("ui_provision_bt_1").GetComponent<UICheckbox>();

    }

    /// <summary>
    /// Handler for the second checkbox. It proceeds only if the first checkbox is checked and does
    /// not read its own state. The popup text uses common string 70000899 as the format, with the
    /// current year, month and day as its three arguments.
    /// </summary>
    public void ui_provision_bt_1()
    {
        if (m_btList[0].isChecked)
        {
            Release();
            System.DateTime _Date = System.DateTime.Now;
            string _Msg = string.Format ( csvLoader.m_string_common.GetName(70000899) , _Date.Year , _Date.Month ,_Date.Day);
            MsgBox.Popup(_Msg, ePopupStyle.Close, new PopupInfo.OnCloseCallBack(__CallBack_Move));
            
        }
    }

    /// <summary>
    /// Mirror of ui_provision_bt_1, with the checkboxes swapped.
    /// </summary>
    public void ui_provision_bt_0()
    {
        if (m_btList[1].isChecked)
        {
            Release();
            System.DateTime _Date = System.DateTime.Now;
            string _Msg = string.Format(csvLoader.m_string_common.GetName(70000899), _Date.Year, _Date.Month, _Date.Day);

			MsgBox.Popup(_Msg, ePopupStyle.Close, new PopupInfo.OnCloseCallBack(__CallBack_Move));
        }
    }


    /// <summary>
    /// Runs when the date popup closes, whatever the value of _IsOk.
    /// </summary>
    public void __CallBack_Move(bool _IsOk)
    {
        C_ui_login _ui_login = GameObject.Find("ui_login").GetComponent<C_ui_login>();
        _ui_login.Connect_By_Account(eLCA.google);
        this.gameObject.SetActive(false);
    }

    public void Open(string _url0 , string _url1) 
    {
        Util.Log("Open");


        // create the webview game object
        if ( _webView[0] == null)
        {
            // Views are created only when their slot is empty, so a second Open reloads the
            // existing views instead of subscribing the handlers twice.
            _webView[0] = new GameObject("UniWebView").AddComponent<UniWebView>();
            _webView[0].OnReceivedMessage += OnReceivedMessage;
            _webView[0].OnLoadComplete += OnLoadComplete;
            _webView[0].OnWebViewShouldClose += OnWebViewShouldClose0;
            _webView[0].OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
            _webView[0].InsetsForScreenOreitation += InsetsForScreenOreitation0;
        }

        _webView[0].Load(_url0);

        if ( _webView[1] == null)
        {
            _webView[1] = new GameObject("UniWebView").AddComponent<UniWebView>();
            _webView[1].OnReceivedMessage += OnReceivedMessage;
            _webView[1].OnLoadComplete += OnLoadComplete;
            _webView[1].OnWebViewShouldClose += OnWebViewShouldClose1;
            _webView[1].OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
            _webView[1].InsetsForScreenOreitation += InsetsForScreenOreitation1;
        }

        _webView[1].Load(_url1);
    }

    void Release()
    {
        if (_webView == null)
            return;

        // Each slot is released on its own: a view closed natively has already nulled its slot.
        if (_webView[0] != null)
        {
            // Hide the web view with no animation.
            _webView[0].Hide();
        
            _webView[0].OnReceivedMessage -= OnReceivedMessage;
            _webView[0].OnLoadComplete -= OnLoadComplete;
            _webView[0].OnWebViewShouldClose -= OnWebViewShouldClose0;
            _webView[0].OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
            _webView[0].InsetsForScreenOreitation -= InsetsForScreenOreitation0;

            // The Unity object test skips DestroyImmediate when the game object is already
            // destroyed; the slot is set to null either way.
            if (_webView[0].gameObject)
                DestroyImmediate(_webView[0].gameObject);
            _webView[0] = null;
        }

        if (_webView[1] != null)
        {
            _webView[1].Hide();

            _webView[1].OnReceivedMessage -= OnReceivedMessage;
            _webView[1].OnLoadComplete -= OnLoadComplete;
            _webView[1].OnWebViewShouldClose -= OnWebViewShouldClose1;
            _webView[1].OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
            _webView[1].InsetsForScreenOreitation -= InsetsForScreenOreitation1;

            if (_webView[1].gameObject)
                DestroyImmediate(_webView[1].gameObject);
            _webView[1] = null;
        }
    }

    /// <summary>
    /// A view stays hidden until its page loads successfully, so a failed load leaves it hidden.
    /// </summary>
    void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        if (success)
        {
            webView.Show();
        }
    }

    void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
    }
    void OnEvalJavaScriptFinished(UniWebView webView, string result)
    {
    }
    /// <summary>
    /// When the native side asks to close view 0, this clears slot 0 so Release skips it later, and
    /// returns true to allow the close. For any other view it returns false.
    /// </summary>
    bool OnWebViewShouldClose0(UniWebView webView)
    {
        if (webView == _webView[0])
        {
            _webView[0] = null;
            return true;
        }
        return false;
    }
    bool OnWebViewShouldClose1(UniWebView webView)
    {
        if (webView == _webView[1])
        {
            _webView[1] = null;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the insets as screen-size fractions, in the order top, left, bottom, right. Example
    /// on a 1920x1080 screen with a camera aspect of at least 1.7: top 302, left 220, bottom 237,
    /// right 979. That leaves a 721-pixel-wide view on the left side. Narrower aspects raise top to
    /// 31% and bottom to 26%. Both orientations return the same insets, and the values assigned
    /// before the branches are always overwritten.
    /// </summary>
    UniWebViewEdgeInsets InsetsForScreenOreitation0(UniWebView webView, UniWebViewOrientation orientation)
    {
        int w = UniWebViewHelper.screenWidth;
        int h = UniWebViewHelper.screenHeight;

        int _t = (int)(h * 0.28f);
        int _l = (int)(w * 0.115f);
        int _b = (int)(h * 0.22f);
        int _r = (int)(w * 0.51f);

        if(UICamera.mainCamera.aspect >= 1.7f)
        {
            _t = (int)(h * 0.28f);
            _l = (int)(w * 0.115f);
            _b = (int)(h * 0.22f);
            _r = (int)(w * 0.51f);
        }
        else if(UICamera.mainCamera.aspect >= 1.5f)
        {
            _t = (int)(h * 0.31f);
            _l = (int)(w * 0.115f);
            _b = (int)(h * 0.26f);
            _r = (int)(w * 0.51f);
        }
        else
        {
            _t = (int)(h * 0.31f);
            _l = (int)(w * 0.115f);
            _b = (int)(h * 0.26f);
            _r = (int)(w * 0.51f);
        }
        
        if (orientation == UniWebViewOrientation.Portrait)
        {
            return new UniWebViewEdgeInsets(_t, _l, _b, _r);
        }
        else
        {
            return new UniWebViewEdgeInsets(_t, _l, _b, _r);
        }

    }

    /// <summary>
    /// Mirrors the left view's insets with left and right swapped: the 51% margin is on the left
    /// and 11.5% on the right, which places this view on the right.
    /// </summary>
    UniWebViewEdgeInsets InsetsForScreenOreitation1(UniWebView webView, UniWebViewOrientation orientation)
    {
        int w = UniWebViewHelper.screenWidth;
        int h = UniWebViewHelper.screenHeight;

        int _t = (int)(h * 0.28f);
        int _l = (int)(w * 0.51f);
        int _b = (int)(h * 0.22f);
        int _r = (int)(w * 0.115f);

        if (UICamera.mainCamera.aspect >= 1.7f)
        {
            _t = (int)(h * 0.28f);
            _l = (int)(w * 0.51f);
            _b = (int)(h * 0.22f);
            _r = (int)(w * 0.115f);
        }
        else if (UICamera.mainCamera.aspect >= 1.5f)
        {
            _t = (int)(h * 0.31f);
            _l = (int)(w * 0.51f);
            _b = (int)(h * 0.26f);
            _r = (int)(w * 0.115f);
        }
        else
        {
            _t = (int)(h * 0.31f);
            _l = (int)(w * 0.51f);
            _b = (int)(h * 0.26f);
            _r = (int)(w * 0.115f);
        }
        
        if (orientation == UniWebViewOrientation.Portrait)
        {
            return new UniWebViewEdgeInsets(_t, _l, _b, _r);
        }
        else
        {
            return new UniWebViewEdgeInsets(_t, _l, _b, _r);
        }
        
    }

}
