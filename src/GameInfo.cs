/*
 * A Unity component carrying inspector-set launch settings: server type, address and port,
 * test-login and harvest-speed switches, editor language and per-area log switches.
 * Get_Language_String_OnEditor turns the editor language choice into a short language tag.
 * Ip_byType and Port_byType write a preset address or port into m_IP or m_Port for three server
 * types and then return the field, so any other type gets whatever the inspector holds.
 */
using UnityEngine;


//	[MONO] [optional]
// 게임시작설정
public class GameInfo : MonoBehaviour
{
	public eLoginServerType		m_Type;

	public string				m_IP					= "203.0.113.6";
	public int					m_Port					= 12101;

	//	테스트 로그인
	public bool					TryOnline				= true;
	public bool					__TestLogin;
	public int					__TestLogin_UKey		= 1;
	//	퀘스트 테스트 로그인
	public bool					__Test_Midavik			= false;
	//	자동 다운로드 테스트
	public bool					__Test_Miremex			= true;

	//	시간을 빨리 가게 하기.
	public bool					short_HarvestTime		= false;

	public bool					MakeTable				= false;

	//	언어
	public eLanguage			m_Language_OnEditor		= eLanguage.English;
	
	//	로그 보기
	public byte					______Log______			= 0;
	public bool					_Log_Packet				= false;
	public bool					_Log_InputProcess		= false;
	public bool					_Log_Quest				= false;
	public bool					_Log_AbSize				= false;
	public bool					_Log_BuildingMgr		= false;
	public bool					_Log_TileMgr			= false;
	public bool					_Log_EGMgr				= false;
	public bool					_Log_BuildingType		= false;

	//	에디터에서 시스템에서 얻을 수 없는 언어를 얻기 위해 사용할 스트링
	public string Get_Language_String_OnEditor()
	{
		// Starts as "en" so an enum value not listed in the switch still yields English.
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
	
	//	[유니티 내부에서만 호출됨]
	public string Ip_byType()
	{
		// Overwrites m_IP as a side effect, so later reads of m_IP see the preset too, not the
		// inspector value.
		switch ( m_Type )
		{
		case eLoginServerType.QA	:
			m_IP = "203.0.113.12";
			break;

		case eLoginServerType.MibeRa_InSide	:
			m_IP = "203.0.113.12";
			break;

		case eLoginServerType.Live	:
			m_IP = "203.0.113.12";
			break;
		}

		return m_IP;
	}

	//	[유니티 내부에서만 호출됨]
	public int Port_byType()
	{
		// Like Ip_byType, this stores the preset in m_Port before returning it; unlisted types
		// return the inspector port, 12101 by default.
		switch( m_Type )
		{
		case eLoginServerType.QA	:
			m_Port = 13200;
			break;
		case eLoginServerType.MibeRa_InSide	:
			m_Port = 13200;
			break;
		case eLoginServerType.Live	:
			m_Port = 13200;
			break;
		}

		return m_Port;
	}
}
