/*
 * A Unity component holding login-time settings and deriving from them where to connect and what
 * to download. The center server IP and port are chosen by server type, with the IP for two types
 * resolved from a domain at call time. Patch_Text_FileName builds the patch list file name from
 * the platform and whether the device model is on a low-end list. Patch_Path picks a download base
 * by server type, then swaps in a China-specific base when the editor language, device language or
 * mobile country code calls for it.
 */
using UnityEngine;
using System.Runtime.InteropServices;

// Legacy1
// [MONO][Optional]
// 로그인 설정
public class LoginInfo : MonoBehaviour
{
	//	서버 타입과 패치 파일을 주소를 변경함
	public eLoginServerType		m_Type;

	/// <summary>
	/// Read only in the editor: Patch_Path uses it for the China decision and
	/// Get_Language_String_OnEditor maps it to a tag.
	/// </summary>
	public eLanguage			m_Language_OnEditor;

	//	센터서버 정보
	public string			    CenterServerip						= "203.0.113.12";
	public int				    CenterServerPort					= 13200;

	//	MarketType
	public MarketInfo.eType		m_MarketType						= MarketInfo.eType.Google;

	//	패치를 서버에게 받을 것인가
	public bool						IsPatchFromServer				= true;

	//	버전
	public int						CenterServer_Check_Version		= 2;
	public string					GameVer							= "1.0.0";

	
	//	로그 보기
	public byte						______Log______					= 1;


	//	저사양 기기 리스트
	string[]	m_Low_Models			= { "iPod1,1",  
											"iPod2,1",
											"iPod3,1"
											, "iPod4,1",
											"iPad1,1",
											"iPad2,1",
											"iPhone1,1"
											, "iPhone1,2",
											"iPhone2,1",
											"iPhone3,1",
											"iPhone4,1",
											"Nexus S",
											"SHW-M110S",
											"SHW-M110K",
											"SHW-M110L",
											"SHV-E160K",
											"SHV-E160L",
											"SHV-E160S",
											"SHV-E120K",
											"SHV-E120L",
											"SHV-E120S",
											"SHV-E110K",
											"SHV-E110L",
											"SHV-E110S",
											"IM-A770K",
											"IM-A770L",
											"IM-A770S",
											"IM-T100K",
											"IM-T100L",
											"IM-T100S",
											"IM-A810K",
											"IM-A810L",
											"IM-A810S",
											"IM-A725K",
											"IM-A725L",
											"IM-A725S",
											"LG-SU660",
											"LG-KU5900",
											"LG-LU6800",
											"LG-F160S",
											"LG-SU640",
											"LG-SU870",
											"HTC Desire",
											"HTC-X315E",
											"MB861",
											"___END___"
	};

	//	센터서버에 맞는	포트를 얻는다
	public int CenterServerPort_byType()
	{
		// Writes the chosen port back into CenterServerPort; for Custom or any other unlisted type
		// the inspector value is returned untouched.
		switch( m_Type )
		{
			case eLoginServerType.Live		:	CenterServerPort = 21001;	break;
			case eLoginServerType.QA		:	CenterServerPort = 21001;	break;
			case eLoginServerType.MibeRa_InSide	:	CenterServerPort = 13200;	break;
		}

		return CenterServerPort;
	}

	//	센터서버에 맞는	아이피를 얻는다
	public string CenterServerIp_byType()
	{
		switch( m_Type )
		{
			case eLoginServerType.Live		:	
				// The address is looked up by domain on every call, and QA shares the Live lookup.
				CenterServerip = GetIp.ByDomain("game-login.example");	//단말에서 실행시 IP획득
				break;
			
			case eLoginServerType.QA		:
				CenterServerip = GetIp.ByDomain("game-login.example");	// 테스트 서버도 Live로 일단 들어간다
				break;
			
			case eLoginServerType.MibeRa_InSide		:
				CenterServerip = "203.0.113.12";
				break;
		}

		return CenterServerip;
	}

	//	[외부 호출]	[유니티 외부에서 호출됨]	
	//	패치 파일 이름을 얻기
	public string	Patch_Text_FileName()
	{
		// The name is built as "Release", a platform suffix, "_L" for low-end models, then ".txt";
		// for example an Android device whose model is on the list yields "Release_android_L.txt",
		// and an iOS device not on it yields "Release_ios.txt".
		string	_PatchFileName				= string.Empty;
		bool	_Is_LowQuality_Ver			= false;

		//	현재 단말의 모델 이름
		string	currentPhoneModel			= PhonePlugin.GetPhoneModel();

		//	Mat	확인
		for(int i=0; i<m_Low_Models.Length; ++i)
		{
			// Exact, case-sensitive comparison against each entry; the final "___END___" entry is
			// compared like any other.
			if(currentPhoneModel == m_Low_Models[i])
			{
				_Is_LowQuality_Ver			= true;
				break;
			}
		}
		
		//	타입	확인
		_PatchFileName						= "Release";
		
		// In the editor Application.platform reports the editor, so the market setting picks the
		// suffix instead: Apple gives "_ios", any other market "_android". On a device, any
		// platform other than Android is treated as iOS.
		if( Util.isEditor )
		{
			if( m_MarketType == MarketInfo.eType.Apple )	_PatchFileName += "_ios";
			else											_PatchFileName += "_android";
		}
		else
		{
			if( Application.platform == RuntimePlatform.Android )	_PatchFileName += "_android";
			else _PatchFileName += "_ios";
		}


		//	로우 버젼
		if(_Is_LowQuality_Ver)
		{
			_PatchFileName					+= "_L";
		}
		
		_PatchFileName						+= ".txt";

		if(Util.IsLoging)
			Util.Log("Get Patch_FileName =====\n "
						+ "PatchFileName = "			+ _PatchFileName
						+ "\n Application.platform= "	+ Application.platform
						+ "\n GetPhoneModel() = "		+ currentPhoneModel
						+ "\n _Is_LowQuality_Ver  = "	+ _Is_LowQuality_Ver);

		return _PatchFileName;
	}

	//	[외부 호출 x]	
	//	타입마다 다운로드 URL 바꾸기
	public string	Patch_Path()
	{
		string	_Return			= string.Empty;
		switch(m_Type)
		{
			// Custom shares the Live base; an unlisted type leaves the base empty unless the China
			// check below replaces it.
			case eLoginServerType.Custom :
			case eLoginServerType.Live :
			{
				_Return = "http://patch.example/Live/";
			}
			break;
			
			case eLoginServerType.MibeRa_InSide :
			{
				_Return	= "http://patch.example/devtest/";
			}
			break;

			case eLoginServerType.QA :
			{
				_Return	= "http://patch.example/QA/";
			}
			break;
		}

		string	_MCC = PhonePlugin.Get_MCC();
		bool	_Is_Patch_For_China = false;
		// China selection has three exclusive sources: in the editor, the editor language being
		// Simplified_Chinese; on a device with no country code (empty or "MCC_NULL"), the global
		// language being "zh-hans"; otherwise the country code being exactly "460".
		if(Util.isEditor)
		{
			if(m_Language_OnEditor == eLanguage.Simplified_Chinese)
			{
				_Is_Patch_For_China	= true;
			}
		}
		else if( _MCC.Length <= 0 || _MCC == string.Empty || _MCC == "MCC_NULL" )
		{
			if(Global.m_Language == "zh-hans")
			{
				_Is_Patch_For_China = true;
			}
		}
		else if( _MCC == "460" )
		{
			_Is_Patch_For_China = true;
		}
		
		//	중국 엠티 전용 서비스 체크
		if(_Is_Patch_For_China)
		{
			// Replaces whatever base the server type chose, so QA and in-house types also download
			// from here when the China check passes.
			_Return = "http://YOUR_APP_ID.cdn.myqcloud.com/YOUR_APP_ID/srecipe/";
		}
		
		if(Util.IsLoging)
		{
			// The editor variant logs the editor language, the device variant logs
			// Global.Get_Known_Language instead.
			if(Util.isEditor)
			{
				Util.Log("@@ Patch_Path Addr = "		+ _Return	+ "\n"
						+ " LoginServerType = "			+ m_Type	+ "\n"
						+ " _MCC = "					+ _MCC		+ "/"
						+ " Is_Patch_For_China = "		+ _Is_Patch_For_China + "\n"
						+ " Global.m_Language = "		+ Global.m_Language + "\n"
						+ " Language OnEditor= "		+ m_Language_OnEditor);
			}
			else
			{
				Util.Log("@@ Patch_Path Addr = "		+ _Return	+ "\n"
						+ " LoginServerType = "			+ m_Type	+ "\n"
						+ " _MCC = "					+ _MCC		+ "/"
						+ " Is_Patch_For_China = "		+ _Is_Patch_For_China + "\n"
						+ " Global.m_Language = "		+ Global.m_Language + "\n"
						+ " Global.Get_Knowen_Lang= "	+ Global.Get_Known_Language());
			}
		}

		return _Return;
	}
	
	//	에디터에서 시스템에서 얻을 수 없는 언어를 얻기 위해 사용할 스트링
	public string Get_Language_String_OnEditor()
	{
		// Same language-to-tag table as GameInfo's method of this name, with "en" as fallback; the
		// two tables must change together.
		string szLanguage = "en";
		switch(m_Language_OnEditor)
		{
		case eLanguage.English				: szLanguage	= "en"; break;
		case eLanguage.Japanese				: szLanguage	= "ja"; break;
		case eLanguage.Spain				: szLanguage	= "es"; break;
		case eLanguage.German				: szLanguage	= "de"; break;
		case eLanguage.Portugal				: szLanguage	= "pt"; break;
		case eLanguage.Korea				: szLanguage	= "ko"; break;
		case eLanguage.Simplified_Chinese	: szLanguage	= "zh-hans"; break;
		case eLanguage.Traditional_Chinese	: szLanguage	= "zh-hant"; break;

		case eLanguage.Malaysia				: szLanguage	= "ms"; break;
		case eLanguage.Indonesia			: szLanguage	= "id"; break;
		case eLanguage.Vietnam				: szLanguage	= "vi"; break;
		case eLanguage.Thailand				: szLanguage	= "th"; break;
		case eLanguage.French				: szLanguage	= "fr"; break;
		case eLanguage.Russian				: szLanguage	= "ru"; break;
		}
		
		return	szLanguage;
	}
}
