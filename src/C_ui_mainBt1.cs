/*
 * Drives the button bar shown while viewing a user's home. Initialize looks up each button into an
 * array indexed by eBtn and sets captions from the common string table; it must run before any
 * other member, since they all read those cached references. Refresh picks which buttons render
 * from the visited user's key and friend state, the platform and market, and the player's rose
 * flag and level, then syncs the balloon toggle sprite. Process updates the rotation label each
 * frame from the camera angle. The remaining public methods are button handlers that open social
 * windows or send friend and message packets.
 */
using UnityEngine;

public class C_ui_mainBt1 : UiBase
{
    /// <summary>
    /// Indexes into m_GO_Btns; Max is the array length, so a new button must be added before Max.
    /// </summary>
    public enum eBtn
    {
        _Gift,
        _Home,
        _Letter,
        _Rotate,
        _Refresh,
        _Friend_Add,
        _Friends_Friend,
        _FrinedInfo,
        _RoseGive,
        Max,

    }
    /// <summary>
    /// World position of the home button, written only by Refresh_DestinationPos; it stays at zero
    /// until that is called.
    /// </summary>
    public Vector3 m_vDestinationPos;
    
    private GameObject[] m_GO_Btns	= new GameObject[(int)eBtn.Max];
    private UISprite mRoseGiveSprite;
    private UILabel mRoseGiveTitle;

    private UISprite m_SP_BalloonUI;
    private UILabel m_LB_Rotation;
    /// <summary>
    /// Last rotation written to the label; it starts at 0 to match the text Initialize writes, so
    /// Process skips rewriting while the angle is still 0.
    /// </summary>
    private int _prevRot = 0;

    public C_ui_mainBt1()
    {
    }

    // @Override
    public override void Initialize(eUI _ui)  
    {
        base.Initialize(_ui);
        m_GO_Btns[(int)eBtn._Gift		] = Util.FindChild(m_pGO, "ui_mainBt1_bt_gift"			);
		m_GO_Btns[(int)eBtn._Home		] = Util.FindChild(m_pGO, "ui_mainBt1_bt_home"			);
		m_GO_Btns[(int)eBtn._Letter		] = Util.FindChild(m_pGO, "ui_mainBt1_bt_letter"		);
		m_GO_Btns[(int)eBtn._Rotate		] = Util.FindChild(m_pGO, "ui_mainBt1_bt_rotate"		);
		m_GO_Btns[(int)eBtn._Refresh	] = Util.FindChild(m_pGO, "ui_mainBt1_bt_reflesh"		);
		// _FrinedInfo and _Friends_Friend look up the same child, so both slots hold one button
		// and layer calls on either act on that object.
		m_GO_Btns[(int)eBtn._FrinedInfo	] = Util.FindChild(m_pGO, "ui_mainBt1_bt_friendF"	);
		m_GO_Btns[(int)eBtn._Friend_Add	] = Util.FindChild(m_pGO, "ui_mainBt1_bt_friendAdd"	);
		m_GO_Btns[(int)eBtn._Friends_Friend	] = Util.FindChild(m_pGO, "ui_mainBt1_bt_friendF"	);
		m_GO_Btns[(int)eBtn._RoseGive	] = Util.FindChild(m_pGO, "ui_mainBt1_bt_roseGive"		);

		m_LB_Rotation = Util.FindChild(m_pGO, "ui_mainBt1_txt_rotateTitle").GetComponent<UILabel>();
		// String entry 70000472 is used as a format string whose {0} receives the rotation;
		// Process rewrites it later with the live angle.
		m_LB_Rotation.text = string.Format(csvLoader.m_string_common.GetName( 70000472), 0);
		
		mRoseGiveSprite = Util.FindChild(m_pGO, "ui_mainBt1_img_roseGive").GetComponent<UISprite>();
        mRoseGiveTitle = Util.FindChild(m_pGO, "ui_mainBt1_txt_roseGiveTitle").GetComponent<UILabel>();
        // Must follow the two lookups above, because it writes to both the rose sprite and its
        // title.
        Refresh_RoseGiveSprite();
        
        m_SP_BalloonUI = Util.FindChild(m_pGO, "ui_mainBt1_img_balloon").GetComponent<UISprite>();

        Initialize_text(m_pGO, "ui_mainBt1_txt_friendAddTitle"	, 70000580);
        Initialize_text(m_pGO, "ui_mainBt1_txt_friendFTitle"	, 70000228);
        Initialize_text(m_pGO, "ui_mainBt1_txt_giftTitle"		, 70000597);
        Initialize_text(m_pGO, "ui_mainBt1_txt_letterTitle"		, 70000598);
        Initialize_text(m_pGO, "ui_mainBt1_txt_homeTitle"		, 70000599);
        Initialize_text(m_pGO, "ui_mainBt1_txt_balloon"			, 70000554);
        Initialize_text(m_pGO, "ui_mainBt1_txt_guestBookTitle"	, 70000643);
    }
    /// <summary>
    /// Sets the rose button's sprite and caption from the free-rose flag, then decides whether it
    /// renders. It is hidden when string 70000531 is empty, shown when a free rose is available,
    /// and otherwise shown only from level 20. Example: level 15 with no free rose hides it, while
    /// level 15 with a free rose shows it.
    /// </summary>
    public void		Refresh_RoseGiveSprite()
    {
        mRoseGiveSprite.spriteName = Global.m_MyInfo.mFreeRose ? "ui_mainBt_bt_rose1" : "ui_mainBt_bt_rose0";
        // Resizes the sprite to the pixel size of the newly chosen image.
        mRoseGiveSprite.MakePixelPerfect();
        mRoseGiveTitle.text = csvLoader.m_string_common.GetName(Global.m_MyInfo.mFreeRose ? 70000552 : 70000553);

        if(csvLoader.m_string_common.GetName(70000531) == string.Empty)
        {
            ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._RoseGive]);
        }
        else
        {
            if(Global.m_MyInfo.mFreeRose)
            {
                ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._RoseGive]);
            }
            else
            {
                if (Global.m_MyInfo.GetLevel() >= 20)
                {
                    ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._RoseGive]);
                }
                else
                {
                    ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._RoseGive]);
                }
            }
        }
    }
    public void Refresh_DestinationPos()
    {
        // Looks the home button up again by name instead of using m_GO_Btns, and reads its current
        // world position.
        m_vDestinationPos = Util.FindChild(m_pGO, "ui_mainBt1_bt_home").transform.position;
    }

    // @Override
    public override void Refresh()  
    {
     	base.Refresh();

     	// The refresh button is hidden here whatever branch follows.
     	ObjLoader.Show_UI(m_GO_Btns[(int)eBtn._Refresh], false);
     	
     	// Visited user keys 1 and 2 hide every social button. Home and Rotate are never changed in
     	// Refresh.
     	if(Global.m_VisitUser.UKey == 1 || Global.m_VisitUser.UKey == 2)
     	{
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Letter]			);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Friends_Friend]	);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._FrinedInfo]		);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Friend_Add]		);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Gift]			);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._RoseGive]		);
     	}
     	else if ( Global.m_VisitUser.FriendState == eFriendState.Buddy
             ||   Global.m_VisitUser.FriendState == eFriendState.Support )
        {
			// Buddy or Support relation: letter and friend-info are shown, and friend-add is
			// hidden at the end of this branch.
			ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._Letter]			);
			ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._Friends_Friend]	);
			ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._FrinedInfo]		);
     	    // Gift is hidden on iPhone. On Android it is shown for the Google market and hidden
     	    // for SKT. On other platforms or markets its layer is left as it was.
     	    if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Gift]	);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
				{
					ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._Gift]);
				}
				else if(Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
				{
					ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Gift]);
				}
			}

            //장미선물
            if (csvLoader.m_string_common.GetName(70000531) == string.Empty)
            {
                // Same rose rule as Refresh_RoseGiveSprite, repeated because the first branch
                // hides the button; a threshold change has to be made in both places.
                ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._RoseGive]);
            }
            else
            {
                if (Global.m_MyInfo.mFreeRose)
                {
                    ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._RoseGive]);
                }
                else
                {
                    if (Global.m_MyInfo.GetLevel() >= 20)
                    {
                        ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._RoseGive]);
                    }
                    else
                    {
                        ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._RoseGive]);
                    }
                }
            }

            ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Friend_Add]		);
     	}
     	else
     	{
     	    // Any other relation: letter and friend-info are hidden, gift is shown everywhere
     	    // except iPhone, and friend-add is shown. The rose button is not changed in this
     	    // branch.
     	    ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Letter]			);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Friends_Friend]	);
			ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._FrinedInfo]		);
     	    if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Gift]);
			}
			else
			{
				ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._Gift]);
			}
			ObjLoader.SetLayer_UI(m_GO_Btns[(int)eBtn._Friend_Add]);
     	}
     	// Runs after every branch so the balloon sprite matches the stored preference.
     	Refresh_BalloonUI_Mark();
    }
    public void Refresh_Ani(){
    	// Plays the home button's animation clip of the same name, so that object needs an
    	// Animation component.
    	m_GO_Btns[(int)eBtn._Home].gameObject.animation.Play("ui_mainBt1_bt_home");
    }


    // @Override
    public override void  Process(float _delta)  
    {
        // The cast truncates toward zero and C#'s % keeps the sign. So 725.9 gives 725 and then 5,
        // while -30.5 gives -30 and the label shows -30.
        int rot = (int) Global.Get_RpCam().mCurRot;
        int round = rot % 360;
        // Reformats the label only when the whole-degree value changes, not on every frame.
        if (_prevRot != round) {
            m_LB_Rotation.text = string.Format(csvLoader.m_string_common.GetName( 70000472), round);
            _prevRot = round;
        }
    }

    // 친구
    public void ui_mainBt1_bt_friend(){}
    
    // 선물
    public void ui_mainBt1_bt_gift()
    {
    	UiMain.OpenSocial(eTaps.Gift_Send, Global.Get_VisitedUserKey(), Global.m_VisitUser.NickName);
    }

    // 편지
    public void ui_mainBt1_bt_letter()
    {
    	// Opens the social window on the visited user's info tab, then shows the write box over
    	// it; OnCloseWriteBox receives its result.
    	UiMain.Show(eUI.SocialWindow, true);
    	C_ui_social pSocial = (C_ui_social)UiMain.Get(eUI.SocialWindow);
    	pSocial.OpenTap(eTaps.UserInfo, Global.Get_VisitedUserKey());
    	WriteBox.Show(Global.m_VisitUser.NickName, new WriteBoxMono.OnClose(OnCloseWriteBox), 52);
    }

    // 쪽지쓰기 완료 : 소셜탭
    public void OnCloseWriteBox(bool bRet, string strMsg)
	{
		// Sends the message to the visited user only when the box reports success; cancelling
		// sends nothing.
		if(bRet)
		{
			PK_CM_SEND_MESSAGE pkSendMsg = new PK_CM_SEND_MESSAGE();
			pkSendMsg.iFriend_UserKey = Global.Get_VisitedUserKey();
			pkSendMsg.szMessage = strMsg;
			pkSendMsg.Send();
		}
	}

    // 방문
    public void ui_mainBt1_bt_home()
    {
        Util.Log("ui_mainBt1_bt_home");
        
        // Visits the player's own user key, returning to the player's home.
        VisitToFriend_byUKey(Global.m_MyUserIndex.m_UKey);

        Util.Log("SocialTutorialMgr.m_IsIng:" + SocialTutorialMgr.m_IsIng);
        // If the social tutorial is running, pressing home moves it to its Finish state.
        if(SocialTutorialMgr.m_IsIng)
        {
            SocialTutorialMgr.SetState(SocialTutorialMgr.eState.Finish);
            return;
        }

    }

    // 회전
    public void ui_mainBt1_bt_rotate()
    {
        Global.GetCameraControl().Rotate_To_Side();
    }

    public void ui_mainBt1_bt_friendAdd()
    {
        // With 150 or more entries in the friend list, a popup is shown and no request is sent.
        if(Global.m_FriendList_Ex.Count >= 150)
        {
            MsgBox.Popup(70000473);
            return;
        }
        
        // The request carries the visited user's key and nickname. This handler does not hide the
        // button; HideFriendAddButton does that separately.
        PK_CM_ACTION_FRIEND pkAllFriends = new PK_CM_ACTION_FRIEND();
    	pkAllFriends.iFriend_UserKey = Global.Get_VisitedUserKey();
		pkAllFriends.byActionFlag = 1;
		pkAllFriends.SzID = Global.m_VisitUser.NickName;
		pkAllFriends.Send();
    }
    public void HideFriendAddButton()
    {
    	ObjLoader.SetLayer_Not_Render(m_GO_Btns[(int)eBtn._Friend_Add]);
    }

    // 친구셋팅
    public void ui_mainBt1_bt_friendF()
    {
		UiMain.OpenSocial(eTaps.UserInfo, Global.Get_VisitedUserKey());
    }
    
    // 장미선물 Get_FreeRose()
    public void ui_mainBt1_bt_roseGive()
    {
        Util.Log("ui_mainBt1_bt_roseGive : MyLevel :" + Global.m_MyInfo.GetLevel());
        // Level 10 or more is needed to open either rose window. This is lower than the level 20
        // needed to show the button without a free rose. Example: level 12 with a free rose opens
        // Rose_GiveFree. Below level 10, a message is queued instead.
        if(Global.m_MyInfo.GetLevel()>=10)
        {
            if(Global.m_MyInfo.mFreeRose)
            {
			    UiMain.Show(eUI.Rose_GiveFree, true);
            }
            else
            {
			    UiMain.Show(eUI.Rose_Give, true);
            }
		}
		else
		{
            MsgMgr.AddMsg(eMsgType.CommonMsg_byStringCode, 70000537);
		}
    }

    void ui_mainBt1_bt_guestBook()
    {
        UiMain.Show(eUI.GuestBook,true);
    }

    void ui_mainBt1_bt_balloon()
    {
        // Flips the stored balloon preference through the Global setter, then redraws its sprite.
        bool isChangeOn = !Global.Get_BalloonUI_Dp_by_User();
        Global.Set_BalloonUI_Dp_by_User( isChangeOn);
        Refresh_BalloonUI_Mark();
    }
    public void Refresh_BalloonUI_Mark()
    {
        // Sprite suffix 1 marks the preference on and 0 marks it off.
        if(Global.Get_BalloonUI_Dp_by_User())
        {
            m_SP_BalloonUI.Set("ui_mainBt_bt_balloon1");
        }
        else
        {
            m_SP_BalloonUI.Set("ui_mainBt_bt_balloon0");
        }
    }
}
