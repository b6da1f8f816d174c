/*
 * Holds the client's shared state in static fields and gives static helpers over it: the friend,
 * fan and support lists, the visited house, co-op states, server time, cameras, sound, language,
 * push notices and photo URLs. Most lists and flags are filled from outside and read or changed in
 * place here, so every caller sees the same data. Scene objects such as cameras and balloon
 * parents are found by name the first time they are asked for and then cached; Initialize clears
 * the camera caches so the next getter call searches again. Time values come from the last server
 * time plus the real time elapsed since it was stored.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;


/// <summary>
/// Zoom bands chosen by Refresh_DistanceType from the camera zoom rate; Long is the starting value
/// until the first refresh.
/// </summary>
public enum eDistanceType : byte
{
	None,
	Short,
	Normal,
	Long
};

public static class Global
{
	public const string m_DefaultLanguage = "en";

#region iOS Init Flag-----------------------------
	public static bool m_AlreadyReceived_Patch = false;
	public static bool m_AlreadyReceived_GameServerIP = false;
	public static byte m_CountOfCashTable = 0;
	public static byte m_Last_Get_Chef = 0;
	public static string m_Recommender_Nick = string.Empty;
	public static List<FB_User> m_FB_Friends = new List<FB_User>();
	public static int m_Sent_Count_FB_Friends = 0;
	public static bool m_Sent_Daily_Event = false;
	public static bool m_Is_NoMore_Today = false;
	public static int m_OpenEvent_Date = 0;
	public static int m_OpenDate_Cash_Table = 0;
	public static int m_OpenDate_Cash_Interior = 0;
    public static int m_OpenEventDay = -1;
    public static int m_OpenEventState = -1;

	private static string m_GameVersion = "PC Ver.";
	private static Transform m_BalloonUI_Parent = null;
	private static Transform m_BalloonUI_HavePhoto_Parent = null;
	private static float m_BalloonUI_Parent_Z = 0;
	private static float m_BalloonUI_HavePhoto_Parent_Z = 0;

	public static CFriendPictureURL m_FriendPictureURLMgr = null;
	#endregion

#region GameSetting

	public static MarketInfo m_MarketInfo = new MarketInfo();
	public static OptionInfo m_Option = new OptionInfo();
	public static string m_Language = "ko";
	public static bool __IsOnlineMode = true;
	public static bool m_ViewFlowerPowder = true;

	private static bool m_EnableCamScroll = true;
	private static bool m_EnableCamZoom = true;

	private static SoundMgr m_SoundMgr;

	public static string GameServerIp;
	public static int GameServerPort;
	#endregion

#region Coopering
	private static bool m_IsCoopThisFriend = false;
	public static bool m_IsInitIOSFlag = false;
	public static List<CFriendCoopState> m_FriendCoopStateList = new List<CFriendCoopState>();
	public static List<CFriendCoopFinishState> m_Finish_CoopStateList = new List<CFriendCoopFinishState>();
	#endregion

#region Friend
	/// <summary>
	/// How many times the action has been used on the visited user's house, compared with
	/// m_MepaCount_Max by IsMepaAble.
	/// </summary>
	static byte m_MepaCount = 0;
	/// <summary>
	/// Limit per visited user; a user not in the friend list is given this value, which makes
	/// IsMepaAble return false.
	/// </summary>
	static byte m_MepaCount_Max = 2;
#endregion

#region My Info
	public static MyInfo m_MyInfo = new MyInfo();
	public static eHouseType m_HouseType = eHouseType.My;
	public static CUserIndex m_MyUserIndex = new CUserIndex();
	public static string m_MyNickName = " ";
	public static string m_My_UUID = string.Empty;
	public static MyShopInfo m_MyShopInfo = new MyShopInfo();
	public static MyManagerInfo m_MyManagerInfo = new MyManagerInfo();
#endregion
#region FriendList
	public static VisitUserInfo m_VisitUser = new VisitUserInfo();
	public static List<CFriendList_Ex> m_FriendList_Ex = new List<CFriendList_Ex>();
	public static List<CSupportFanFriendList_Ex> m_SupportFriendList_Ex = new List<CSupportFanFriendList_Ex>();
	public static List<CSupportFanFriendList_Ex> m_FanFriendList_Ex = new List<CSupportFanFriendList_Ex>();

	public static bool m_Sent_FriendList_AtFirstTime = true;
	public static float m_Second_Refresh_FriendList = 20.0f;
	public static DateTime m_PrevTime_Refresh_FriendList;
	public static int m_FriendList_Page_Current = 0;
	public static int m_FriendList_Page_Max = 0;

	/// <summary>
	/// All four comparers order from highest to lowest value and never return 0, so equal values
	/// are placed one way or the other.
	/// </summary>
	public class ComparerOfFriendByNewFlag : IComparer<CFriendList_Ex>
	{
		public int Compare( CFriendList_Ex _data1, CFriendList_Ex _data2 )
		{
			if( _data1.m_byNewFlag > _data2.m_byNewFlag ) return -1; else return 1;
		}
	};
	public class ComparerOfFriendBySupportPoint : IComparer<CFriendList_Ex>
	{
		public int Compare( CFriendList_Ex _data1, CFriendList_Ex _data2 )
		{
			if( _data1.m_SupportPoint > _data2.m_SupportPoint ) return -1; else return 1;
		}
	};
	public class ComparerOfSupportFriendBySupportPoint : IComparer<CSupportFanFriendList_Ex>
	{
		public int Compare( CSupportFanFriendList_Ex _data1, CSupportFanFriendList_Ex _data2 )
		{
			if( _data1.m_SupportPoint > _data2.m_SupportPoint ) return -1; else return 1;
		}
	};
	public class ComparerOfFanFriendBySupportPoint : IComparer<CSupportFanFriendList_Ex>
	{
		public int Compare( CSupportFanFriendList_Ex _data1, CSupportFanFriendList_Ex _data2 )
		{
			if( _data1.m_SupportPoint > _data2.m_SupportPoint ) return -1; else return 1;
		}
	};

	/// <summary>
	/// Keeps the entries whose new flag is 1 at the front in their current order, then appends
	/// every other entry sorted by support point, highest first. Example: [A(new), B(sp 3), C(new),
	/// D(sp 9)] becomes [A, C, D, B].
	/// </summary>
	public static void Sorting_FriendList()
	{
		if( m_FriendList_Ex.Count == 0 ) return;

		// The entries that are not new are copied out first, because the loop below removes them
		// from the shared list.
		List<CFriendList_Ex> _temp = new List<CFriendList_Ex>();
		foreach( CFriendList_Ex p in m_FriendList_Ex )
		{
			if( p.m_byNewFlag != 1 )
			{
				_temp.Add( p );
			}
		}
		for( int i = 0; i < m_FriendList_Ex.Count; ++i )
		{
			if( m_FriendList_Ex[ i ].m_byNewFlag != 1 )
			{
				m_FriendList_Ex.RemoveAt( i );
				// Steps back one place after a removal so the element that moved into slot i is
				// checked too.
				--i;
			}
		}
		_temp.Sort( new ComparerOfFriendBySupportPoint() );

		foreach( CFriendList_Ex p in _temp )
		{
			m_FriendList_Ex.Add( p );
		}
		_temp.Clear();
	}
	public static void Sorting_SupportFriendList()
	{
		if( m_SupportFriendList_Ex.Count == 0 ) return;

		m_SupportFriendList_Ex.Sort( new ComparerOfSupportFriendBySupportPoint() );
	}
	public static void Sorting_FanFriendList()
	{
		if( m_FanFriendList_Ex.Count == 0 ) return;

		m_FanFriendList_Ex.Sort( new ComparerOfFanFriendBySupportPoint() );
	}

	/// <summary>
	/// Removes the first entry with the given key, then recomputes the page count and redraws the
	/// friend list UI; an unknown key leaves the list unchanged but still refreshes.
	/// </summary>
	public static void Del_FriendList( long i64Friend_UserKey )
	{
		if( Util.IsLoging ) Util.Log( "+++++Del_FriendList : " + i64Friend_UserKey );

		if( m_FriendList_Ex.Count == 0 )
		{
			if( Util.IsLoging ) Util.Log( "+++++m_FriendList_Ex.Count == 0" );
			return;
		}

		__LogFriendList( "++++++++++++++++++++++++++Before Del+++++++++++++++++++++++++++++++" );

		for( int i = 0; i < m_FriendList_Ex.Count; ++i )
		{
			if( m_FriendList_Ex[ i ].m_UKey == i64Friend_UserKey )
			{
				m_FriendList_Ex.RemoveAt( i );
				break;
			}
		}

		__LogFriendList( "++++++++++++++++++++++++++Meddle Del+++++++++++++++++++++++++++++++" );
		Refresh_FriendCount();
		UiMain.Refresh( eUI.FriendList );
		__LogFriendList( "++++++++++++++++++++++++++After Del+++++++++++++++++++++++++++++++" );
	}
	/// <summary>
	/// A key already in the list is ignored, so the existing entry keeps its state and name.
	/// </summary>
	public static void Add_FriendList( int iFriend_UserKey, byte FriendState, string NickName )
	{
		if( Util.IsLoging ) Util.Log( "********** Add_FriendList( Key : " + iFriend_UserKey + " / FriendState : " + FriendState + " / NickName : " + NickName );
		foreach( CFriendList_Ex p in m_FriendList_Ex )
		{
			if( p.m_UKey == iFriend_UserKey )
			{
				if( Util.IsLoging ) Util.Log( "********** Add_FriendList 중복" );
				return;
			}
		}
		CFriendList_Ex new_Friend = new CFriendList_Ex();
		new_Friend.m_UKey = iFriend_UserKey;
		new_Friend.m_byFriendState = FriendState;
		new_Friend.m_Name = NickName;

		m_FriendList_Ex.Add( new_Friend );
		// Achievements are only reported on Android while in the player's own house; each add
		// reports every threshold reached so far, e.g. with 12 friends the 5 and 10 achievements
		// are both sent.
		if (Application.platform == RuntimePlatform.Android)
        {
            if (Get_IsMyHouse())
            {
                if (Global.m_FriendList_Ex.Count >= 5)
                {
                    GooglePlayManager.Instance.achievement_Novice_Networker();
                }
                if (Global.m_FriendList_Ex.Count >= 10)
                {
                    GooglePlayManager.Instance.achievement_Apprentice_Networker();
                }
                if (Global.m_FriendList_Ex.Count >= 20)
                {
                    GooglePlayManager.Instance.achievement_Regular_Networker();
                }
                if (Global.m_FriendList_Ex.Count >= 30)
                {
                    GooglePlayManager.Instance.achievement_Capable_Networker();
                }
                if (Global.m_FriendList_Ex.Count >= 40)
                {
                    GooglePlayManager.Instance.achievement_Skilled_Networker();
                }
                if (Global.m_FriendList_Ex.Count >= 50)
                {
                    GooglePlayManager.Instance.achievement_Master_Networker();
                }
            }

        }
		
	}
	/// <summary>
	/// Gives the index of the last page at five friends per page. Example: 12 friends gives 12/5 =
	/// 2; 10 friends gives 2, then drops to 1 because the last page would be empty; 0 friends gives
	/// 0.
	/// </summary>
	public static void Refresh_FriendCount()
	{
		m_FriendList_Page_Max = m_FriendList_Ex.Count / 5;
		if( m_FriendList_Page_Max > 0 && m_FriendList_Ex.Count % 5 == 0 ) --m_FriendList_Page_Max;
	}

	public static int Get_FriendCount()
	{
		return m_FriendList_Ex.Count;
	}

	/// <summary>
	/// Negative indexes are not checked here and reach the list indexer.
	/// </summary>
	public static CFriendList_Ex GetFriend_byIndex( int _Index )
	{
		if( _Index >= m_FriendList_Ex.Count ) return null;

		return m_FriendList_Ex[ _Index ];
	}
	/// <summary>
	/// The return type is the base type, so callers needing the extended fields cast the result to
	/// CFriendList_Ex.
	/// </summary>
	public static CFriendList GetFriend_byUkey( int _Ukey )
	{
		foreach( CFriendList p in m_FriendList_Ex )
		{
			if( p.m_UKey == _Ukey )
			{
				return p;
			}
		}
		return null;
	}

	/// <summary>
	/// An unknown key counts as having a nickname and returns false; only an entry whose name is
	/// the empty string returns true.
	/// </summary>
	public static bool IsNoNickName( int _Ukey )
	{
		CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey( _Ukey );
		if( p == null ) return false;
		if( p.m_Name == string.Empty ) return true;
		return false;
	}
	public static CSupportFanFriendList_Ex GetSupportFriend( long _Ukey )
	{
		foreach( CSupportFanFriendList_Ex p in m_SupportFriendList_Ex )
		{
			if( p.m_UKey == _Ukey )
			{
				return p;
			}
		}
		return null;
	}
	public static CSupportFanFriendList_Ex GetFanFriend( long _Ukey )
	{
		foreach( CSupportFanFriendList_Ex p in m_FanFriendList_Ex )
		{
			if( p.m_UKey == _Ukey )
			{
				return p;
			}
		}
		return null;
	}

	public static void SetSupportPoint_Friend( int _Ukey, int _value )
	{
		CFriendList p = GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_SupportPoint = _value;
			if( Util.IsLoging ) Util.Log( "SetSupportPoint_Friend UKey: " + _Ukey + ", _value : " + _value );
		}
	}

	public static void SetCoopState_Friend( int _Ukey, byte _value )
	{
		CFriendList p = GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_byCoopState = _value;
			if( Util.IsLoging ) Util.Log( "SetCoopState_Friend UKey: " + _Ukey + ", _value : " + _value );
		}
	}

	public static void SetCoopAble_Friend( int _Ukey, bool _value )
	{
		CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_CoopAble = _value;
		}
	}
	public static void SetMepaAble_Friend( int _Ukey, bool _value )
	{
		CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_MepaAble = _value;
		}
	}
	public static void SetNewFlag_Friend( int _Ukey, byte _value )
	{
		CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_byNewFlag = _value;
		}
	}
	/// <summary>
	/// Renames the matching entry in both the support list and the fan list, since the same user
	/// can appear in each.
	/// </summary>
	public static void RefleshSocialFriendList( long _Ukey, string _value )
	{
		CSupportFanFriendList_Ex support = GetSupportFriend( _Ukey );
		if( support != null )
		{
			support.m_Name = _value;
		}
		CSupportFanFriendList_Ex fan = GetFanFriend( _Ukey );
		if( fan != null )
		{
			fan.m_Name = _value;
		}
	}
	public static void SetNickName_Friend( int _Ukey, string _value )
	{
		CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey( _Ukey );
		if( p != null )
		{
			p.m_Name = _value;
			if( Util.IsLoging ) Util.Log( "SetNickName_Friend UKey: " + _Ukey + ", _value : " + _value );
		}
	}

	public static void Set_IsCoopThisFriend( bool _IsCoop )
	{
		m_IsCoopThisFriend = _IsCoop;
	}
	public static bool Get_IsCoopThisFriend()
	{
		return m_IsCoopThisFriend;
	}

	/// <summary>
	/// Builds the request and sends it at once; the flag enum is narrowed to a byte for the packet.
	/// </summary>
	public static void Send_Friend_BaseInfo( int _FriendUKey, int _ObjectKey, eFBI_Flag _Flag )
	{
		new PK_CM_LOAD_FRIEND_BASEINFO
		{
			iFriend_UserKey = _FriendUKey,
			m_Flag = (byte)_Flag,
			m_Object_UKey = _ObjectKey,
		}.Send();
	}
#endregion

#region Default
	/// <summary>
	/// Player choice for showing balloon UI; Set_BalloonUI_Dp_by_User applies it to the scene as
	/// soon as it changes.
	/// </summary>
	static bool Is_BalloonUI_Dp_by_User = true;

	public static byte m_SleepPage = 0;
	public static bool m_SleepIsLoad = false;
	public static int m_SleepLoadCount = 0;	
	public static List<CKakaoRestUser> m_KakaoRestUser = new List<CKakaoRestUser>();
	public static List<long> m_KakaoRestUser_Basic = new List<long>();
	public static int m_SleepSendCount = 0;

	public static float Percent_DefaultView = 0.5f;
	/// <summary>
	/// These four byte flags are copied from the view attribute row for the current distance band
	/// by Refresh_DistanceType.
	/// </summary>
	public static byte Is_Show_BalloonUI = 0;
	public static byte Is_Show_GaugeUI = 0;
	public static byte Is_Show_Guest = 0;
	public static byte Is_UI_Erase = 1;

	public static D_view_attribute._Data m_pViewAttr = null;
	static eDistanceType m_DistanceType = eDistanceType.Long;
#endregion

#region Default
	public static bool m_IsTestCashLog = true;
	public static int m_OpenPopupFlag = 0;

    public static GameInfo m_GameInfo = null;
	public static eLoginServerType m_LoginServerType = eLoginServerType.MibeRa_InSide;
	/// <summary>
	/// Must be even; Set_Limit_Floor_ByBoughtGlobe logs an error for odd values but stores them
	/// anyway.
	/// </summary>
	static int m_Limit_Floor_ByBoughtGlobe = 8;
	public static byte Max_Event_Count_Of_Giving_Heart = 0;
	public static int m_EventType = 0;
	public static byte m_EventRate = 0;
	public static long m_Buff_EndTime = 0;
    public static float m_EventRemainTime = 0.0f;
	#endregion
#region Color
	static DGColor m_UIColor = null;
#endregion

#region Shop_Renewal_BG_Preview
	static int m_Selected_ShopCode_for_Preview = 0;
	public static float m_Prev_ZoomRate = 0.5f;
#endregion

	public static eLCA m_Last_Connected_Account = eLCA.fastLogin;
	public static eLCA m_Direct_Link = eLCA.guest;

	#region Game File

	/// <summary>
	/// Account identifiers filled by Refresh_Autorize_Info from the platform plugins.
	/// </summary>
	public class _AuthInfo
	{
		public string	GV_ID;
		public long		FB_UKey;
		public string	GP_UKey;
	}

	public static _AuthInfo m_MyAuthInfo = new _AuthInfo();


	#endregion

	public static int CenterServer_Check_Version = 0;
    public static bool m_IsLoginFromWeb_FB = false;

    #region Ads

    public static byte m_UnityAdsCount = 0;
    public static byte m_AdColonyCount = 0;

    public static byte m_UnityAdsMaxCount = 25;
    public static byte m_AdColonyMaxCount = 20;



	#endregion
	public static void Set_GameVersion( string _str )
	{
		m_GameVersion = _str;
	}
	public static string Get_GameVersion()
	{
		return m_GameVersion;
	}

	/// <summary>
	/// Returns m_Language only when it is one of the listed codes; any other code, including "en"
	/// itself, falls back to m_DefaultLanguage.
	/// </summary>
	public static string Get_Known_Language()
	{
		switch( m_Language )
		{
            case "ja":case "ko":case "zh-hant": case "zh-hans":
            case "es": case "de":case "pt":case "ms":
            case "id":case "vi":case "th":case "fr":case "ru":
                return m_Language;
		}
		
		return m_DefaultLanguage;
	}

    /// <summary>
    /// Uses the same code list as Get_Known_Language and maps any unlisted code to English, so the
    /// two methods agree on which languages are known.
    /// </summary>
    public static eLanguage Get_Known_LC_for_Server()
    {
        switch (m_Language)
        {
            case "ja": return eLanguage.Japanese;
            case "ko": return eLanguage.Korea;
            case "zh-hant": return eLanguage.Traditional_Chinese;
            case "zh-hans": return eLanguage.Simplified_Chinese;
            case "es": return eLanguage.Spain; 
            case "de": return eLanguage.German;
            case "pt": return eLanguage.Portugal;
            case "ms": return eLanguage.Malaysia;
            case "id": return eLanguage.Indonesia;
            case "vi": return eLanguage.Vietnam;
            case "th": return eLanguage.Thailand;
            case "fr": return eLanguage.French;
            case "ru": return eLanguage.Russian;
        }

        return eLanguage.English;
    }

	public static bool Get_IsMyHouse()
	{
		if( m_HouseType == eHouseType.My ) return true;
		return false;
	}

	/// <summary>
	/// Hiding turns off the balloon groups and chef icons directly; showing re-evaluates guests by
	/// zoom and shows chef icons only while GotchaMgr has free chances left.
	/// </summary>
	public static void Set_BalloonUI_Dp_by_User( bool _Is )
	{
		Is_BalloonUI_Dp_by_User = _Is;
		// Buildings are refreshed in both cases, so their balloons follow the new setting
		// immediately.
		BuildingMgr.Show_BalloonUI_All_By_Zoom();
		if( !Is_BalloonUI_Dp_by_User )
		{
			EGMgr.ShowAll( false );
			HGMgr.ShowAll( false );
			GuestMgr.Show_All_Chef_Icon( false );
		}
		else
		{
			GuestMgr.Show_All_By_Zoom();
			if( GotchaMgr.m_Opportunity_Free > 0 )
			{
				GuestMgr.Show_All_Chef_Icon( true );
			}
		}
	}

	public static bool Get_BalloonUI_Dp_by_User()
	{
		return Is_BalloonUI_Dp_by_User;
	}

	#region PhonePlugin----------
	/// <summary>
	/// Returns the address the domain lookup resolves, logging before and after the call.
	/// </summary>
	public static string GetRalraTiaServerIP()
	{
		if( Util.IsLoging ) Util.Log( "++++++++++GetDrateRelServerIP" );
		string ip = "203.0.113.18";
		ip = GetIp.ByDomain( "pubs.example" );
		if( Util.IsLoging ) Util.Log( "++++++++++Not Unity Connect : IP : " + ip );
		return ip;
		
	}

	/// <summary>
	/// Picks the port from the market company code; an unlisted code gets the same port as the
	/// first case.
	/// </summary>
	public static int GetRalraTiaServerPort()
	{
		if( Util.IsLoging ) Util.Log( "++++++++++GetDrateRelServerPort" );

		switch( (eUnionMarketCode)m_MarketInfo.Get_CompanyCode() )
		{
			case eUnionMarketCode.EvraNia_Naver: return 10111;
			case eUnionMarketCode.EvraNia_twcafe: return 10110;
			case eUnionMarketCode.EvraNia_Facebook: return 10112;
			case eUnionMarketCode.EvraNia_Kakao: return 10113;
			case eUnionMarketCode.EvraNia_Google: return 10114;
		}
		return 10111;

	}
	#endregion

	#region Init
	/// <summary>
	/// Reloads the default photo, finds the sound and game info objects, and clears the cached
	/// camera and building references so their getters search the new scene on the next call. The
	/// picture URL manager is created only once and survives later calls.
	/// </summary>
	public static void Initialize()
	{
		DefaultPicture = (Texture2D)ObjLoader.LoadResource( "LoginScene/facebookNoPhoto" );

		GameObject InfoObj;
		InfoObj = GameObject.Find( "SoundMgr" );
		if ( InfoObj != null )
			m_SoundMgr = InfoObj.GetComponent<SoundMgr>();

		InfoObj = GameObject.Find( "GameInfo" ); 
		if( InfoObj != null )
			m_GameInfo = InfoObj.GetComponent<GameInfo>();

		m_GO_BG_Buildings = null;
		m_pUICam = null;
		m_pCamControl = null;
		m_pMainCam = null;
		m_pCollisionCam = null;
		m_pRpCam = null;

		if( m_FriendPictureURLMgr == null )
		{
			m_FriendPictureURLMgr = new CFriendPictureURL();
			m_FriendPictureURLMgr.Clear();
		}
	}

	public static Texture2D DefaultPicture;

	/// <summary>
	/// Chooses a URL template by login server type and puts the key into the {0} slot; unlisted
	/// server types use the same template as the inside server.
	/// </summary>
	public static string Get_PhotoUrl( object _UKey )
	{
		
		string url = string.Empty;
		switch( Global.m_LoginServerType )
		{
		case eLoginServerType.Live:
			url = "http://photo.example/user_images/{0}.jpg";
			break;
		case eLoginServerType.QA:
			url = "http://203.0.113.5/user_images/out/{0}.jpg";
			break;
		case eLoginServerType.MibeRa_InSide:
			url = "http://203.0.113.5/user_images/in/{0}.jpg";
			break;
		default:
			url = "http://203.0.113.5/user_images/in/{0}.jpg";
			break;
			
		}
		string urlstr = string.Format( url, _UKey );
		Util.Log( "Get_PhotoUrl : " + urlstr );
		return urlstr;
	}
	/// <summary>
	/// Same server type selection as Get_PhotoUrl, with the same default.
	/// </summary>
	public static string Get_PhotoUrl_Upload()
	{
		string urlstr = string.Empty;
		switch( Global.m_LoginServerType )
		{
		case eLoginServerType.Live:
			urlstr = "http://photo.example/upload.php";
			break;
		case eLoginServerType.QA:
			urlstr = "http://203.0.113.5/upload_out.php";
			break;
		case eLoginServerType.MibeRa_InSide:
			urlstr = "http://203.0.113.5/upload_in.php";
			break;
		default:
			urlstr = "http://203.0.113.5/upload_in.php";
			break;
			
		}
		Util.Log( m_LoginServerType + "] Photo Upload Url=" + urlstr );
		return urlstr;
	}

	/// <summary>
	/// The save data must be loaded before the options are applied, because the sound switches read
	/// m_Option. In the editor push acceptance is forced to false instead of asking the plugin.
	/// </summary>
	public static void Load_SavedFile()
	{
		SaveMgr.Initialize();
		SaveMgr.Load();
		Turn_OnOff_BGM( m_Option.BgmOn );
		Turn_OnOff_EffectSound( m_Option.EffectSoundOn );
		
		bool In;

		if ( Application.isEditor == true )
			In = false;
		else
			In = PhonePlugin.isUserAcceptC2dm ();

 		Turn_OnOff_DrateRelEvent( In );
	}

	/// <summary>
	/// m_SoundMgr is only set by Initialize when a "SoundMgr" object exists, so Initialize must run
	/// before this is called.
	/// </summary>
	public static void PlayEffectSound( eSoundEffType _Type )
	{
		m_SoundMgr.PlayEff( _Type );
	}

	public static void PlayEffectSound_Loop( eSoundEffType _Type )
	{
		m_SoundMgr.PlayEff_Loop( _Type );
	}

	/// <summary>
	/// Effect sound is switched by setting the NGUI global sound volume to 0 or 1, which also
	/// covers the sounds of UI controls.
	/// </summary>
	public static void Turn_OnOff_EffectSound( bool _On )
	{
		bool Off = !_On; //interface 조작하는 소리도 이펙트 입니다
		if( Off == true )
		{
			NGUITools.soundVolume = 0;
			
		}
		else
		{
			NGUITools.soundVolume = 1.0f;
		}
	}

	public static void Turn_OnOff_BGM( bool _On )
	{
		BG_EtcMgr.Play_BGM( _On );
	}

	public static void Turn_OnOff_DrateRelEvent( bool _On )
	{
		PhonePlugin.setUserAcceptC2dm( _On );
	}

	/// <summary>
	/// Example: 8 is stored silently, 9 is logged as an error and still stored.
	/// </summary>
	public static void Set_Limit_Floor_ByBoughtGlobe( int _value )
	{
		if( _value % 2 == 1 )
		{
			Util.LogError( " maxgrade.Floor_BuildingArea_WidthCount Error!!!! it's only Even Number !! 2* but ::: " + _value );
		}

		m_Limit_Floor_ByBoughtGlobe = _value;
	}
	public static int Get_Limit_Floor_ByBoughtGlobe()
	{
		return m_Limit_Floor_ByBoughtGlobe;
	}
	#endregion

	/// <summary>
	/// Seven tiles per floor unit, e.g. the default limit of 8 gives 56.
	/// </summary>
	public static int Get_Limit_Tile_Count()
	{
		return Get_Limit_Floor_ByBoughtGlobe() * 7;
	}

	#region Time
	/// <summary>
	/// Server time and the real time at which it arrived; GetCurrentTime adds the seconds elapsed
	/// since then.
	/// </summary>
	static long m_ServerTime;
	static float m_PrevRealTimeSinceStartUp;
	/// <summary>
	/// Called with each new server time so the elapsed part restarts from zero.
	/// </summary>
	public static void Refresh_PrevRealTime( long _serverTime )
	{
		m_ServerTime = _serverTime;
		m_PrevRealTimeSinceStartUp = Time.realtimeSinceStartup;
		
		if( Util.IsLoging )
		{
			Util.Log( "serverTime : " + m_ServerTime
			         + "\n m_PrevRealTimeSinceStartUp : " + m_PrevRealTimeSinceStartUp
			         + "\n Time.realtimeSinceStartup : " + Time.realtimeSinceStartup );
		}
	}

	public static long GetServerTime()
	{
		return m_ServerTime;
	}
	public static float GetElpasedTick()
	{
		return Time.realtimeSinceStartup - m_PrevRealTimeSinceStartUp;
	}

	/// <summary>
	/// Example: server time 1000 stored 12.7 seconds ago gives 1000 + 12 = 1012; the fraction is
	/// dropped by the cast.
	/// </summary>
	public static long GetCurrentTime()
	{
		return GetServerTime() + (long)GetElpasedTick();
	}

	#endregion

	public static void AlterDiscountRate()
	{
		C_ui_mainBt0 a = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
		a.AlterShopDiscountRate();
	}

	public static void AlterEventTitle()
	{
		C_ui_mainBt0 a = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
		a.AlterEventTitle();
	}

	/// <summary>
	/// Remaining time is the end time minus the current estimate, e.g. end 5000 at current time
	/// 4400 gives 600; a past end time gives a negative value.
	/// </summary>
	public static void Set_Buff_EndTime( long _v )
	{
		m_Buff_EndTime = _v;

		m_EventRemainTime = (float)( m_Buff_EndTime - GetCurrentTime() );
		Util.Log( "Remain Buff Time = " + m_EventRemainTime );
	}

	


	#region Global
	static GameObject m_GO_BG_Buildings = null;
	public static GameObject Get_GO_BG_Buildings()
	{
		if( m_GO_BG_Buildings == null )
		{
			m_GO_BG_Buildings = GameObject.Find( "BG_Buildings" );
		}
		return m_GO_BG_Buildings;
	}

	/// <summary>
	/// Both values stay 0 until Get_BalloonUI_Parent has run once and cached the parents' z
	/// positions.
	/// </summary>
	public static float Get_BalloonUI_Parent_Z( bool _IsHavePhoto )
	{
		if( _IsHavePhoto ) return m_BalloonUI_HavePhoto_Parent_Z;
		return m_BalloonUI_Parent_Z;
	}
	/// <summary>
	/// Finds and caches both parents on the first call whichever one is asked for, and records
	/// their z positions at that moment.
	/// </summary>
	public static Transform Get_BalloonUI_Parent( bool _IsHavePhoto )
	{
		if( m_BalloonUI_Parent == null )
		{
			m_BalloonUI_Parent = GameObject.Find( "ui_balloon" ).transform;
			m_BalloonUI_Parent_Z = m_BalloonUI_Parent.position.z;
		}
		if( m_BalloonUI_HavePhoto_Parent == null )
		{
			m_BalloonUI_HavePhoto_Parent = GameObject.Find( "ui_balloonPhoto" ).transform;
			m_BalloonUI_HavePhoto_Parent_Z = m_BalloonUI_HavePhoto_Parent.position.z;
		}
	
		if( _IsHavePhoto ) return m_BalloonUI_HavePhoto_Parent;
		return m_BalloonUI_Parent;
	}
	#endregion

	#region Camera
	

	private static Camera m_pUICam = null;
	public static Camera GetUICamera()
	{
		if( m_pUICam == null )
		{
			m_pUICam = GameObject.Find( "uiCamera" ).GetComponent<Camera>();
		}
		return m_pUICam;
	}
	public static Color Get_UIColor( string _id )
	{
		if( m_UIColor == null )
		{
			m_UIColor = GetUICamera().GetComponent<DGColor>();
		}
		
		return m_UIColor.GetColor( _id );
	}

	/// <summary>
	/// Both methods only set a fixed culling mask on the UI camera; Initialize clearing m_pUICam
	/// makes the next call find the camera again.
	/// </summary>
	public static void SetUICam_To_Ui_and_Popup()
	{
		GetUICamera().cullingMask = 131328;
	}
	public static void SetUICam_To_Only_Popup()
	{
		GetUICamera().cullingMask = 131072;
	}
	


	private static CameraControl m_pCamControl = null;
	public static CameraControl GetCameraControl()
	{
		if( m_pCamControl == null )
		{
			m_pCamControl = GameObject.Find( "Main Camera" ).GetComponent<CameraControl>();
		}
		return m_pCamControl;
	}
	private static Camera m_pMainCam = null;
	public static Camera GetMainCamera()
	{
		if( m_pMainCam == null )
		{
			m_pMainCam = GameObject.Find( "Main Camera" ).GetComponent<Camera>();
		}
		return m_pMainCam;
	}
	/// <summary>
	/// Uses the cached fields directly, so GetMainCamera and GetCollisionCamera must have filled
	/// them first.
	/// </summary>
	public static void Show_MainCamera( bool _Is )
	{
		if( _Is == true )
		{
			m_pCollisionCam.enabled = m_pMainCam.enabled = true;
		}
		else
		{
			m_pCollisionCam.enabled = m_pMainCam.enabled = false;
		}
	}
	
	private static Camera m_pCollisionCam = null;
	public static Camera GetCollisionCamera()
	{
		if( m_pCollisionCam == null )
		{
			GameObject GO = GameObject.Find( "CollisionCamera" );
			if( GO != null )
				m_pCollisionCam = GO.GetComponent<Camera>();
		}
		return m_pCollisionCam;
	}
	private static RpCam m_pRpCam = null;
	public static RpCam Get_RpCam()
	{
		if( m_pRpCam == null )
		{
			GameObject GO = GameObject.Find( "Main Camera" );
			if( GO != null )
				m_pRpCam = GO.GetComponent<RpCam>();
		}
		return m_pRpCam;
	}
	/// <summary>
	/// Moves the camera centre to the fixed position (8, 0, -8).
	/// </summary>
	public static void Move_Cam_To_Center()
	{
		Global.Get_RpCam().SetCenterPos( new Vector3( 8, 0, -8 ) );
	}

	/// <summary>
	/// Enabling is ignored while UiMain reports that camera control is not allowed; disabling
	/// always applies and also clears any drag in progress.
	/// </summary>
	public static void Set_EnableCamScroll( bool _enable )
	{
		if( _enable == true && UiMain.IsCamControllerAble() == false )
			return;

		m_EnableCamScroll = _enable;

		if( _enable == false && Global.Get_RpCam() != null )
		{
			Global.Get_RpCam().Clear_Drag();
		}
	}

	public static bool IsEnableCamScroll()
	{
		return m_EnableCamScroll;
	}

	/// <summary>
	/// Follows the same rule as Set_EnableCamScroll for enabling, without the drag reset.
	/// </summary>
	public static void Set_EnableCamZoom( bool _enable )
	{
		if( _enable == true && UiMain.IsCamControllerAble() == false )
			return;

		m_EnableCamZoom = _enable;
	}

	public static bool IsEnableCamZoom()
	{
		return m_EnableCamZoom;
	}
#endregion

#region Coopering
	/// <summary>
	/// An existing co-op with this user is checked first, so it wins over the friend-state check; a
	/// friend state of Unknown or 0 means the visited user is not a friend.
	/// </summary>
	public static eCoopAbleState GetCoopAbleState()
	{
		eCoopAbleState ret = eCoopAbleState.Ok;
		if( Get_IsCoopThisFriend() == true )
		{
			ret = eCoopAbleState.No_AlreadyCooped;
		}
		else if( m_VisitUser.FriendState == eFriendState.Unknown || m_VisitUser.FriendState == 0 )
		{
			ret = eCoopAbleState.No_OnlyForBuddy;
		}
		return ret;
	}

	/// <summary>
	/// Resets the flag, then sets it when the visited user has an entry in state 1 or 3; other
	/// states leave it false.
	/// </summary>
	public static void Check_FriendCoopState()
	{
		Set_IsCoopThisFriend( false );
		foreach( CFriendCoopState p in m_FriendCoopStateList )
		{
			if( p.m_Friend_UserKey == m_VisitUser.UKey  )
			{
				if( p.m_byCoopState == 1 )
				{
					if( Util.IsLoging ) Util.Log( "p.m_byCoopState == 1" );
					Set_IsCoopThisFriend( true );
					break;
				}
				else if( p.m_byCoopState == 3 )
				{
					if( Util.IsLoging ) Util.Log( "p.m_byCoopState == 3" );
					Set_IsCoopThisFriend( true );
					break;
				}
			}
		}
	}

	/// <summary>
	/// For each entry in state 1 or 3, compares its deadline with the current time and sends the
	/// matching auto request once the deadline is reached. Example: deadline 1500 at current time
	/// 1520 gives -20, so the request is sent.
	/// </summary>
	public static void Check_n_Send_FriendCoopState()
	{
		long ct =  GetServerTime() + (long)GetElpasedTick();
		long dt = 0;
		foreach( CFriendCoopState p in m_FriendCoopStateList )
		{
			if( p.m_byCoopState == 1 ) //AutoReject
			{
				dt = p.m_FirstCoopFailTime - ct;
				Util.Log( dt + " <- 1111 AutoReject remain time \n"
				         + p.m_FirstCoopFailTime + "<- m_FirstCoopFailTime \n"
				         + ct + "<- CurrentTime" );
				if( dt <= 0 )
				{
					new PK_CM_FIRST_AUTO_REJECT
					{
						iCoopObjectKey = p.m_CoopObjectKey,
						iItemID = p.m_iCoopObject_ID,
						Friend_UserKey = p.m_Friend_UserKey,
					}.Send();
				}
			}
			else if( p.m_byCoopState == 3 ) //AutoHarvest
			{
				dt = p.m_SecondCoopFailTime - ct;
				Util.Log( dt + " <- 22222 AutoHarvest remain time \n"
				         + p.m_SecondCoopFailTime + "<- m_FirstCoopFailTime \n"
				         + ct + "<- CurrentTime" );
				if( dt <= 0 )
				{
					new PK_CM_SECOND_AUTO_HARVEST
					{
						Friend_UserKey = p.m_Friend_UserKey,
						CoopObjectKey = p.m_CoopObjectKey,
						iItemID = p.m_iCoopObject_ID,
					}.Send();
				}
			}
		}
	}
	/// <summary>
	/// Entries in state 4 send the finish-harvest request and entries in state 2 send the
	/// finish-reject request; other states are skipped.
	/// </summary>
	public static void Check_n_Send_Friend_Finish_CoopState()
	{
		foreach( CFriendCoopFinishState p in m_Finish_CoopStateList )
		{
			if( p.m_byCoopState == 4 )
			{
				new PK_CM_FINISH_COOP_HARVEST
				{
					Friend_UserKey = p.m_Friend_UserKey,
					iCoopObjectKey = p.m_CoopObjectKey,
					iItemID = p.m_iCoopObject_ID,
				}.Send();
			}
			else if( p.m_byCoopState == 2 )
			{
				new PK_CM_FINISH_REJECT_COOP
				{
					Friend_UserKey = p.m_Friend_UserKey,
					iCoopObjectKey = p.m_CoopObjectKey,
					iItemID = p.m_iCoopObject_ID,
				}.Send();
			}
		}
	}
#endregion
#region Friend
	/// <summary>
	/// Loads the count stored on the friend entry for this user; a user not in the friend list gets
	/// the maximum, so no further use is allowed.
	/// </summary>
	public static void Refresh_MepaCount_ByFriend( long _Move_User_Key )
	{
		bool IsFind = false;
		
		foreach( CFriendList p in m_FriendList_Ex )
		{
			if( p.m_UKey == _Move_User_Key )
			{
				m_MepaCount = p.m_byMepaCount;
				IsFind = true;
				break;
			}
		}
		if( !IsFind )
		{
			m_MepaCount = m_MepaCount_Max;
		}
	}
	/// <summary>
	/// Also writes the count back to the visited user's friend entry, if there is one, so
	/// Refresh_MepaCount_ByFriend returns it on the next visit.
	/// </summary>
	public static void Set_MepaCount( byte _value )
	{
		if( Util.IsLoging ) Util.Log( "Set_MepaCount :" + _value );

		m_MepaCount = _value;
		foreach( CFriendList p in m_FriendList_Ex )
		{
			if( p.m_UKey == m_VisitUser.UKey )
			{
				p.m_byMepaCount = m_MepaCount;
				break;
			}
		}
	}
	
	public static byte Get_MepaCount()
	{
		return m_MepaCount;
	}

	public static byte Get_MepaCount_Max_per_1User()
	{
		return m_MepaCount_Max;
	}

	public static bool IsMepaAble()
	{
		if( m_MepaCount >= m_MepaCount_Max ) return false;
		return true;
	}
	
	
	/// <summary>
	/// A user not in the friend list can still be visited as a fan; such visits get 3 hearts, or
	/// the event maximum when m_EventType is 40, and keep the previous NickName.
	/// </summary>
	public static void Set_VisitedUserKey( int _UserKey )
	{
		m_VisitUser.UKey = _UserKey;

		CFriendList_Ex pFriend = (CFriendList_Ex)Global.GetFriend_byUkey( _UserKey );
		if( pFriend == null )
		{
            //FriendList에 없어도 응원우정으로 방문 가능
            CSupportFanFriendList_Ex pFan = Global.GetFanFriend(_UserKey);
            if (pFan == null)
            {
                 m_VisitUser.FriendState = eFriendState.Unknown;
            }
            else
            {
                m_VisitUser.FriendState = eFriendState.Fan;
            }

			if( m_EventType == 40 ) m_VisitUser.HeartCount = Max_Event_Count_Of_Giving_Heart;
			else m_VisitUser.HeartCount = 3;
		}
		else
		{
			m_VisitUser.FriendState = (eFriendState)pFriend.m_byFriendState;
			m_VisitUser.HeartCount = pFriend.m_byHeartCount;
			m_VisitUser.NickName = pFriend.m_Name;
		}
		
		if( Util.IsLoging ) Util.Log( "@------@------@------@ Set_VisitedUserKey \n UKEY :" + m_VisitUser.UKey
		+ "\n NickName = " + m_VisitUser.NickName
		+ "\n FriendState = " + m_VisitUser.FriendState );
	}
	/// <summary>
	/// In the player's own house this returns the player's key rather than the last visited key.
	/// </summary>
	public static int Get_VisitedUserKey()
	{
		if( Global.Get_IsMyHouse() == true )
			return m_MyUserIndex.m_UKey;
		return m_VisitUser.UKey;
	}

	/// <summary>
	/// Builds the whole listing only when logging is on, so callers can use it freely.
	/// </summary>
	public static void __LogFriendList( string _desc )
	{
		if( !Util.IsLoging ) return;
		int count = 0;
		string Log = _desc + ", total count =" + m_FriendList_Ex.Count + "\n";
		foreach( CFriendList_Ex p in m_FriendList_Ex )
		{
			Log += count++ + "] Key = " + p.m_UKey
				+ ",ID="+p.m_Name
				+ ",N=" +p.m_byNewFlag
				+ ",State= " + (eFriendState)p.m_byFriendState
				+ ",SP= " + p.m_SupportPoint + "\n";
		}
		Util.Log( Log + "-----------------------\n" );
	}

	public static eDistanceType Get_DistanceType()
	{
		return m_DistanceType;
	}

	/// <summary>
	/// Loads the view attribute row for the floor count and falls back to the row for 8 when none
	/// exists. Zoom sensitivity grows by 2 for each full 8 floors, e.g. 20 floors gives (20 / 8) *
	/// 2 = 4 and 7 floors gives 0.
	/// </summary>
	public static void Refresh_ViewAttribute( int _CurrentFloorCount )
	{
		byte Limit_Gap = 8;
		
		m_pViewAttr = csvLoader.m_view_attribute.GetData( _CurrentFloorCount );
		if( m_pViewAttr == null )
		{
			if( Util.IsLoging ) Util.Log( "@@@Refresh_ViewAttribute " + _CurrentFloorCount );
			m_pViewAttr = csvLoader.m_view_attribute.GetData( Limit_Gap ); //init setting
		}
		GetCameraControl().SetBondaryCircleSize( m_pViewAttr.Boundary_Circle_Size );
		GetCameraControl().SetZoomSensitive( ((int)( _CurrentFloorCount / Limit_Gap )) * 2 );
		Refresh_DistanceType();
	}

	/// <summary>
	/// Does nothing until Refresh_ViewAttribute has loaded a row. Example: with short range 0.3 and
	/// normal range 0.6, a zoom rate of 0.5 selects Normal and 0.7 selects Long.
	/// </summary>
	public static void Refresh_DistanceType()
	{
		if( m_pViewAttr == null ) return;
		Percent_DefaultView = m_pViewAttr.Value_defaultRange;
		
		float Rate = Global.Get_RpCam().Get_Zoom_Rate();
		if( Rate <= m_pViewAttr.Value_ShortRange )
		{
			m_DistanceType = eDistanceType.Short;
		}
		else if( Rate <= m_pViewAttr.Value_NormalRange )
		{
			m_DistanceType = eDistanceType.Normal;
		}
		else
		{
			m_DistanceType = eDistanceType.Long;
		}
		
		GetCameraControl().m_ZoomIn_Speed = m_pViewAttr.Auto_Zoom_Speed;
		GetCameraControl().m_ZoomOut_Speed = m_pViewAttr.Auto_Zoom_Speed;
		// Copies the show flags for the chosen band into the static fields read elsewhere.
		switch ( m_DistanceType )
		{
		case eDistanceType.Short:
			Is_Show_Guest = m_pViewAttr.Is_Guest_ShortRange;
			Is_Show_BalloonUI = m_pViewAttr.Is_UI_ShortRange;
			Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_ShortRange;
			Is_UI_Erase = m_pViewAttr.Is_UI_Erase_ShortRange;
			break;
		case eDistanceType.Normal:
			Is_Show_Guest = m_pViewAttr.Is_Guest_NormalRange;
			Is_Show_BalloonUI = m_pViewAttr.Is_UI_NormalRange;
			Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_NormalRange;
			Is_UI_Erase = m_pViewAttr.Is_UI_Erase_NormalRange;
			break;
		case eDistanceType.Long:
			Is_Show_Guest = m_pViewAttr.Is_Guest_LongRange;
			Is_Show_BalloonUI = m_pViewAttr.Is_UI_LongRange;
			Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_LongRange;
			Is_UI_Erase = m_pViewAttr.Is_UI_Erase_LongRange;
			break;
		}
	}
	 
#endregion

#region Time Function
	/// <summary>
	/// 시,분 단위로 표시
	/// </summary>
	public static string Get_RemainTimeString_ByHour_min( int _Time )
	{
		// Shows the two largest units from days downward, e.g. 3725 seconds gives "1" hour "2"
		// minutes; under one minute is shown as 1 minute, e.g. 45 seconds gives "1" plus the
		// minute label.
		int minusValue = _Time;
		if( minusValue == 0 )
		{
			return "0";
		}
		{
			string _Value = string.Empty;
			int dayinsec = _Time / (86400);
			int hourinsec = _Time / (3600) % 24;
			int mininsec = ( _Time / 60 ) % 60;
			int secinsec = _Time % 60;
			string str_d = csvLoader.m_string_common.GetName(70000376);
			string str_h = csvLoader.m_string_common.GetName(70000377);;
			string str_m = csvLoader.m_string_common.GetName(70000378);;
			string str_s = csvLoader.m_string_common.GetName(70000379);;
			if( dayinsec > 0 )
			{
				string str = string.Format( "{0}{1}{2}{3}", dayinsec,str_d,hourinsec, str_h );
				_Value = _Value + str;
			}
			else if( hourinsec > 0 )
			{
				string str = string.Format( "{0}{1}{2}{3}", hourinsec,str_h, mininsec,str_m);
				_Value = _Value + str;
			}
			else if( mininsec > 0 )
			{
				string str = string.Format( "{0}{1}", mininsec,str_m );
				_Value = _Value + str;
			}
			else if( secinsec > 0 )
			{
                mininsec = 1;

                string str = string.Format("{0}{1}", mininsec, str_m);
                _Value = _Value + str;
			}
			return _Value;
		}
	}
	/// <summary>
	/// The float is truncated to whole seconds first and zero or less gives "0". By default the two
	/// largest units are shown, e.g. 125 gives 2 minutes 5 seconds; with _IsSingleString every
	/// non-zero unit is appended, e.g. 90061 gives 1 day 1 hour 1 minute 1 second.
	/// </summary>
	public static string Get_RemainTimeString_ByPercent( float _Time, bool _IsSingleString = false )
	{
		int _Temp = (int)_Time;
		if( _Temp <= 0 )
		{
			return "0";
		}
		string _Value = string.Empty;
		int dayinsec = _Temp / (86400);
		int hourinsec = _Temp / (3600) % 24;
		int mininsec = ( _Temp / 60 ) % 60;
		int secinsec = _Temp % 60;
		string str_d = csvLoader.m_string_common.GetName(70000376);
		string str_h = csvLoader.m_string_common.GetName(70000377);;
		string str_m = csvLoader.m_string_common.GetName(70000378);;
		string str_s = csvLoader.m_string_common.GetName(70000379);;
		if ( _IsSingleString == true )
		{
			if( dayinsec > 0 )
			{
				string str = string.Format( "{0}{1}", dayinsec, str_d );
				_Value = _Value + str;
			}
			if( hourinsec > 0 )
			{
				string str = string.Format( "{0}{1}", hourinsec, str_h );
				_Value = _Value + str;
			}
			if( mininsec > 0 )
			{
				string str = string.Format( "{0}{1}", mininsec, str_m );
				_Value = _Value + str;
			}
			if( secinsec > 0 )
			{
				string str = string.Format( "{0}{1}", secinsec, str_s );
				_Value = _Value + str;
			}
			return _Value;
		}
		
		if( dayinsec > 0 )
		{
			string str = string.Format( "{0}{1}{2}{3}", dayinsec, str_d, hourinsec, str_h );
			_Value = _Value + str;
		}
		else if( hourinsec > 0 )
		{
			string str = string.Format( "{0}{1}{2}{3}", hourinsec, str_h, mininsec, str_m );
			_Value = _Value + str;
		}
		else if( mininsec > 0 )
		{
			string str = string.Format( "{0}{1}{2}{3}", mininsec, str_m, secinsec, str_s );
			_Value = _Value + str;
		}
		else if( secinsec > 0 )
		{
			string str = string.Format( "{0}{1}", secinsec, str_s );
			_Value = _Value + str;
		}
		return _Value;
	}
#endregion

#region Memory
	/// <summary>
	/// Runs a garbage collection before unloading unused assets.
	/// </summary>
	public static void CleanResource()
	{
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
#endregion

#region Push

	static void OnServerPush( bool bSuccess, string strRet )
	{
	}

	/// <summary>
	/// The push type's numeric value is the notice table row; a missing row sends nothing. The
	/// row's message gets the player's nickname in its {0} slot.
	/// </summary>
	public static void ServerPush( ePushType _PushType, string strGcmId )
	{
		int Index = (int)_PushType;

		D_string_notice._Data CsvStr = csvLoader.m_string_notice.GetData( Index );
		if( CsvStr == null ) return;
		string strTitle = CsvStr.Title;
		string strUserName = CsvStr.Sender;
		string strMsg = string.Format( CsvStr.Off_Message, m_MyNickName );
		PhonePlugin.ServerPush( strGcmId, strUserName, strTitle, strMsg, OnServerPush );
	}

	/// <summary>
	/// Schedules one local notice for each of rows 23 to 27 with delays of 2, 3, 5, 10 and 15 days
	/// in seconds; missing rows are skipped without shifting the others.
	/// </summary>
	static void Push_Inactivity_User()
	{
		if( csvLoader.m_string_notice == null ) return;

		int Index = 23;
		int time = 86400;
		//하드코딩 되는 것을 막기위해 모든 스트링테이블에 넣음
		int[] DaysAfter = 
		{
			time * 2, //2일후
			time * 3, //3일후
			time * 5, //5일후
			time * 10, //10일후
			time * 15, //15일후
		};

		for( int n = 0; n < DaysAfter.Length; ++n )
		{
			int Id = Index + n;
			D_string_notice._Data CsvStr = csvLoader.m_string_notice.GetData( Id );
			if ( CsvStr == null ) continue;
			string strTitle = CsvStr.Title;
			string strUserName = CsvStr.Sender;
			string strMsg = CsvStr.Off_Message;
			IgawManager.Instance.SetClientPush( DaysAfter[ n ], strMsg, Id, false );
		}
	}

	/// <summary>
	/// Cancels ids 20 to 49, which covers the ids 23 to 27 used by Push_Inactivity_User.
	/// </summary>
	static void Cancel_Push_Inactivity_User()
	{
		for( int i = 20; i < 50; ++i )
		{
			IgawManager.Instance.CancleClientPush( i );
		}
	}

	/// <summary>
	/// Schedules building notices and then the inactivity notices; Cancel_Push_Notification removes
	/// both groups.
	/// </summary>
	public static void Set_Push_Notification()
	{
		BuildingMgr.Push_Notification(); //building
		Push_Inactivity_User(); //refresh (activator)
	}
	public static void Cancel_Push_Notification()
	{
		BuildingMgr.Cancel_Notification();
		Cancel_Push_Inactivity_User();
	}
	
	/// <summary>
	/// Adds gifts named "VC1" to candy and all others to coin, and stores the sequence of the first
	/// three gifts while counting them all. The request is sent only when exactly one JSON string
	/// is given.
	/// </summary>
	public static void OnRequestGiftFunc( List<GvGift> pGifts, List<string> pGiftjsonDatas )
	{
		if( pGiftjsonDatas.Count == 0 ) return;

		PK_CM_REQUEST_RALRATIA_CPI NoteMsg = new PK_CM_REQUEST_RALRATIA_CPI();
		int AddCoin = 0;
		int AddCandy = 0;
		byte byCount = 0;
		foreach( var gvGift in pGifts )
		{
			if( gvGift.mName == "VC1" )
			{
				AddCandy+=gvGift.mValue;
			}
			else
			{
				AddCoin+=gvGift.mValue;
			}
			if( Util.IsLoging ) Util.Log( "OnRequestGiftFunc\n Name :"+ gvGift.mName + "\nValue :" + gvGift.mValue + "\n mSequence :" + gvGift.mSequence );
			if( byCount == 0 )
			{
				NoteMsg.iSeqnumID_A = gvGift.mSequence;
			}
			else if( byCount == 1 )
			{
				NoteMsg.iSeqnumID_B = gvGift.mSequence; 
			}
			else if( byCount == 2 )
			{
				NoteMsg.iSeqnumID_C = gvGift.mSequence;
			}
			++byCount;
		}
		NoteMsg.iAddCoin = AddCoin;
		NoteMsg.iAddCandy = AddCandy;
		if( pGiftjsonDatas.Count != 1 )
		{
			return;
		}

		NoteMsg.szCpiCode = pGiftjsonDatas[ 0 ];
		int Len = 0;
		Len = pGiftjsonDatas[ 0 ].Length;
		string str = string.Format(",\"game_account\":\"{0}\"", m_MyUserIndex.m_UKey );
		// Inserts the account field just before the last character, e.g. {"a":1} becomes
		// {"a":1,"game_account":"123"} for key 123.
		NoteMsg.szCpiCode = pGiftjsonDatas[0].Insert( Len - 1 , str );
		NoteMsg.bySequenceCount = byCount;
		NoteMsg.Send();
	}
	



#endregion

	/// <summary>
	/// Stores the shop code and the current zoom rate, loads the globe or background item, zooms
	/// fully to rate 1.0 at the centre and locks scroll and zoom while the preview is open.
	/// </summary>
	public static void Show_Shop_Preview( bool _Is_Globe, int _ShopCode )
	{
		m_Selected_ShopCode_for_Preview = _ShopCode;
		int _Item_ID = csvLoader.m_shop_renewal_attribute.GetData( _ShopCode ).ItemID;
		if( _Is_Globe )
		{
			BG_EtcMgr.Load_Globe( _Item_ID );
		}
		else
		{
			BG_EtcMgr.Load_BGI( _Item_ID );
		}

		UiMain.Show( eUI.Shop_Renewal, false );

		m_Prev_ZoomRate = Global.Get_RpCam().Get_Zoom_Rate();
		Global.Get_RpCam().Zoom_byRate( 1.0f );
		Global.Move_Cam_To_Center();
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);


		UiMain.Show( eUI.Shop_Preview, true );
	}
	/// <summary>
	/// Reopens the shop on the code saved by Show_Shop_Preview before telling the shop UI it has
	/// come back from the preview.
	/// </summary>
	public static void Return_to_Shop()
	{
		UiMain.ShowShopRenewal( m_Selected_ShopCode_for_Preview );
		C_ui_shop_new s = (C_ui_shop_new)UiMain.Get( eUI.Shop_Renewal );
		s.Return_From_Preview();
	}




	public static void Refresh_Autorize_Info()
	{
		Util.Log( "Refresh_Autorize_Info()" );
		Util.Log( "m_MyAuthInfo.GV_ID : " + PhonePlugin.Gv_getLiveID() );
		Util.Log( "m_MyAuthInfo.FB_UKey : " + FBholder.GetInstance().Get_FBUserId() );
		Util.Log( "m_MyAuthInfo.GP_UKey : " + GooglePlayManager.Instance.GetUserID() );
		m_MyAuthInfo.GV_ID = PhonePlugin.Gv_getLiveID();
		// Convert.ToInt64 returns 0 for a null string and throws for text that is not a number.
		m_MyAuthInfo.FB_UKey = Convert.ToInt64( FBholder.GetInstance().Get_FBUserId() );
		m_MyAuthInfo.GP_UKey = GooglePlayManager.Instance.GetUserID();
	}
	public static void OnLoginFromWeb_FB()
	{
		Util.Log("OnLoginFromWeb--------");
		m_IsLoginFromWeb_FB = true;
	}

	/// <summary>
	/// Sends the next batch of up to 10 friend ids starting at m_Sent_Count_FB_Friends; the counter
	/// is not advanced here. Example: with 23 friends and 20 sent, ids 20 to 22 go out and byCount
	/// is 3.
	/// </summary>
	public static void Send_Facebook_Friend_To_Server()
	{
		Util.Log( "Send_Facebook_Friend_To_Server -- Cur / Total=" + Global.m_Sent_Count_FB_Friends + "/" + Global.m_FB_Friends.Count );
		PK_CM_REQ_FACEBOOK_FRIEND_STATE packet = new PK_CM_REQ_FACEBOOK_FRIEND_STATE();
		for( int i = 0; i < 10; ++i )
		{
			int Index = Global.m_Sent_Count_FB_Friends + i;
			if( Index >= Global.m_FB_Friends.Count )
			{
				break;
			}
			packet.i64Kakao_Key[i] = long.Parse( Global.m_FB_Friends[Index].mId );
			++packet.byCount;
		}
		packet.Send();
	}
}
