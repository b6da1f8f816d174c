/*
 * Shows a progress bar and label while the patch loader checks for patch files and downloads them,
 * then hands control back to the login screen. CheckPatch asks the loader whether patching can
 * start. _OnCheckPatch then starts the download with three callbacks that update the bar and label
 * for each file and each rate. On success, _OnPatchEnd hides the bar and moves the login to its
 * login-process state. Any failure clears the cache and shows the login's patch-failed popup.
 */
using UnityEngine;

using System.Security.Cryptography;

public class C_ui_login_patch
{

    C_ui_login m_ui_login;
    GameObject mMainObj;
    UISlider mProgressBar;
    UILabel m_LoadingText;

    /// <summary>
    /// Zero-based index of the file being downloaded. It is reset to -1 before patching, so the
    /// first start callback makes it 0.
    /// </summary>
    int mPatchIndex = 0;//패치 파일 소팅
    /// <summary>
    /// Fixed denominator of the "(n/4)" counter shown in the label; it is not read from the loader.
    /// </summary>
    const int Cnt_File = 4;//파일 개수
    public C_ui_login_patch(C_ui_login pParent)
    {
        m_ui_login = pParent;
        mMainObj = ObjLoader.Create("LoginScene/", "ui_patch_prog", Global.GetUICamera().transform);
        mProgressBar = mMainObj.GetComponent<UISlider>();

		// Found by scene name with GameObject.Find, so the label must already exist in the scene
		// when this object is constructed.
		m_LoadingText = GameObject.Find("ui_patch_text").GetComponent<UILabel>();

        // 普段は表示しない
        mMainObj.SetActive(false);
    }
    //============================================
    public void CheckPatch()
    {
        mMainObj.SetActive(true);
        m_LoadingText.text = "Loading... ";

        LoginInfo admin_info = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
        PatchLoader.ins.CheckPatch(admin_info.Patch_Path(), admin_info.Patch_Text_FileName(), new PatchLoader.OnCheckPatch(_OnCheckPatch));
    }
    //============================================
    private void _OnCheckPatch(bool bRet)
    {
        // Resetting here lets each patch run count its files from 1 again.
        mPatchIndex = -1;
        if (bRet)
        {
            m_LoadingText.text = "Download..";
            PatchLoader.ins.StartPatch(new PatchLoader.OnPatchStart(_OnPatchStart), new PatchLoader.OnPatching(_OnPatching), new PatchLoader.OnPatchEnd(_OnPatchEnd));
        }
        else
        {
            _PatchError();
        }
    }
    //============================================
    private void _OnPatchStart(string strFile)
    {
        mPatchIndex++;
        mProgressBar.sliderValue = 1.0f;
		// Example: on the second start callback mPatchIndex becomes 1, so the label reads "100%
		// (2/4)".
		m_LoadingText.text = "100% (" + (mPatchIndex + 1) + "/" + Cnt_File + ")";
	}
	//============================================
	private void _OnPatching(float fRate)
    {
        mProgressBar.sliderValue = fRate;
		// fRate is a 0..1 fraction and the int cast truncates it. Example: 0.457 shows "45% (1/4)"
		// while the first file downloads.
		m_LoadingText.text = (int)(100*fRate) + "% (" + (mPatchIndex + 1) + "/" + Cnt_File + ")";
	}
	//============================================
	private void _OnPatchEnd(bool bRet)
    {
        if (bRet)
        {
            mMainObj.SetActive(false);
            m_ui_login.SetState(C_ui_login.eState.LoginProcess);
        }
        else
        {
            _PatchError();
        }
    }

	//============================================
	private void _PatchError()
    {
        Caching.CleanCache(); // cacheデータを削除
        m_ui_login.Show_Popup_PatchFailed();
    }

	//============================================
	public void ___SetLoadingProgressBar(float _Rate)
	{
		// Only the upper bound is clamped; values below zero pass through unchanged.
		if( _Rate > 1.0f ) _Rate = 1.0f;

		mProgressBar.gameObject.SetActive(true);
		mProgressBar.sliderValue = _Rate;
	}

	public void Show_Loading_Text(bool _Is)
	{
		m_LoadingText.text = "Loading...";
		ObjLoader.Show_UI( m_LoadingText.gameObject, _Is);
	}
}
