/*
 * Builds the login-stage requests: a login check, the login itself, account creation, and an
 * overlap request that resends the player's key with the login type and auth IDs. Each Send sets
 * or gathers its fields, then writes them in a fixed order, with a size argument on every string.
 * The account-creation and overlap requests call Global.Refresh_Autorize_Info before reading
 * Global.m_MyAuthInfo. Only the login and overlap requests hand ptcl to NetworkCheckingMgr.
 */
using UnityEngine;

public class PK_CM_CHECK_LOGIN : PACKET
{
	public int		m_iGameVersion;
	public string	m_tstrRalraTia_UDID;

	public PK_CM_CHECK_LOGIN()
	{
		ptcl			= (short)PROTOCOL.CM_CHECK_LOGIN;
		// 21 is written as the version; the constructor of PK_CM_LOGIN sets the same 21.
		m_iGameVersion	= 21;
	}


	public override void Send()
	{	
		Initialize_REQ();
		SetData(ref m_iGameVersion);
		// The UDID must be assigned before Send. It is written after the version with a size
		// argument of 64.
		SetData(ref m_tstrRalraTia_UDID, 64);
		if(Util.IsLoging) { Util.Log(string.Concat("Send   PK_CM_CHECK_LOGIN\n m_iGameVersion  =",m_iGameVersion,"\n m_tstrRalraTia_UDID  =",m_tstrRalraTia_UDID));}

		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOGIN : PACKET
{
	public int		m_iGameVersion;
	public byte		m_byLoginType;
	public string	m_tstrRalraTia_UDID;
	public string	m_tstrRalraTia_Auth_ID;
	public string   m_tstrGoogle_Auth_ID;
	public long		m_i64FaceBookKey;

	public PK_CM_LOGIN()
	{
		ptcl			= (short)PROTOCOL.CM_LOGIN;
		m_iGameVersion	= 21;
	}

	/// <summary>
	/// Copies the five arguments into fields, then writes version, login type, UDID (64), auth ID
	/// (16), Google ID (30) and the Facebook key. The SetData order, not the assignment order
	/// above, decides the sequence written.
	/// </summary>
	public void Send( byte _LoginType, string _Gv_UUID, string _GV_ID, string _GP_Ukey, long _FB_Ukey )
	{
		Initialize_REQ();

		m_byLoginType			= _LoginType;
		m_tstrRalraTia_UDID		= _Gv_UUID;
		m_tstrRalraTia_Auth_ID	= _GV_ID;
		m_i64FaceBookKey		= _FB_Ukey;
		m_tstrGoogle_Auth_ID	= _GP_Ukey;

		SetData(ref m_iGameVersion);
		SetData(ref m_byLoginType);
		SetData(ref m_tstrRalraTia_UDID, 	64);
		SetData(ref m_tstrRalraTia_Auth_ID, 16);
		SetData(ref m_tstrGoogle_Auth_ID, 30);
		SetData(ref m_i64FaceBookKey);
		
		NetworkCheckingMgr.SetSendInfo(ptcl);

		// The login type is also cast to eLCA here, so the log shows its enum name next to the raw
		// byte.
		if(Util.IsLoging){ Util.Log( this.GetType().ToString()+" Process() \n m_iGameVersion : " + m_iGameVersion+
									 "\n LoginType : " + m_byLoginType + " / (eLCA)= " + (eLCA)m_byLoginType +
									 "\n m_tstrRalraTia_UDID : " + m_tstrRalraTia_UDID +
									 "\n m_tstrRalraTia_Auth_ID : " + m_tstrRalraTia_Auth_ID +
									 "\n m_tstrGoogle_Auth_ID : " + m_tstrGoogle_Auth_ID+
									 "\n m_i64FaceBookKey : " + m_i64FaceBookKey);}

		Release_REQ(ref NetMgr.m_pServer);
	}
}






public class PK_CM_NEW_MAKE_ACCOUNT : PACKET
{
	public byte     m_byMarket_Type;
	public byte		m_byMakeType;
	public string	m_tstrRalraTia_UDID;
	public string	m_tstrRalraTia_Auth_ID;
	public string	m_tstrGoogle_Auth_ID;
	public long		m_i64FaceBookKey;
	public string	m_szNickName;
	public byte		m_bySex;
	public byte		m_byAge;
	public byte		byLanguage_Code;
	public string	m_tstrNationCode;

	public PK_CM_NEW_MAKE_ACCOUNT()
	{
		ptcl			= (short)PROTOCOL.CM_NEW_MAKE_ACCOUNT;
	}

	/// <summary>
	/// Only the make type, UDID, nickname, sex and age come from the arguments; every other field
	/// is gathered here from Global, MarketInfo and PhonePlugin.
	/// </summary>
	public void Send(	byte _byMakeType,
						string _tstrRalraTia_UUID,
						string _szNickName,
						byte _bySex,
						byte _byAge
						)
	{
		Initialize_REQ();

		m_byMakeType			= _byMakeType;
		// In the editor, Google and Apple keep their value and any other market becomes SKT. On
		// Android only Google is kept and the rest become SKT, and on iPhone the value is always
		// Apple. On any other platform no branch runs, so the field keeps its previous value, 0 on
		// a new packet.
		if(Util.isEditor)
		{
			if(Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
			{
				m_byMarket_Type = (byte)MarketInfo.eType.Google;
			}
			else if( Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Apple ) // 두번째 애플
			{
				m_byMarket_Type = (byte)MarketInfo.eType.Apple;
			}
			else
			{ 
				m_byMarket_Type = (byte)MarketInfo.eType.SKT; 
			} // 이녀석들은 공통으로 취합
		} 
        else if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
			{
				m_byMarket_Type = (byte)MarketInfo.eType.Google;
			}
			else
			{ 
				m_byMarket_Type = (byte)MarketInfo.eType.SKT; 
			} // 이녀석들은 공통으로 취합
        }
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			m_byMarket_Type = (byte)MarketInfo.eType.Apple;
		}
		m_tstrRalraTia_UDID		= _tstrRalraTia_UUID;
		m_szNickName			= _szNickName;
		m_bySex					= _bySex;
		m_byAge					= _byAge;
		byLanguage_Code         = (byte)Global.Get_Known_LC_for_Server();
		// This call runs before m_MyAuthInfo is read, so the three auth values below are taken
		// after the refresh.
		Global.Refresh_Autorize_Info();
		m_tstrRalraTia_Auth_ID	= Global.m_MyAuthInfo.GV_ID;
		m_i64FaceBookKey	= Global.m_MyAuthInfo.FB_UKey;
		m_tstrGoogle_Auth_ID	= Global.m_MyAuthInfo.GP_UKey;
		m_tstrNationCode		= PhonePlugin.GetCountryCode();
		SetData(ref m_byMarket_Type);
		SetData(ref m_byMakeType);
		SetData(ref m_tstrRalraTia_UDID, 64);
		SetData(ref m_tstrRalraTia_Auth_ID, 16);
		SetData(ref m_tstrGoogle_Auth_ID, 30);
		SetData(ref m_i64FaceBookKey);
		// The nickname goes with size 13 and the nation code with size 10; the auth strings and
		// UDID use the same sizes as PK_CM_LOGIN.
		SetData(ref m_szNickName, 13);
		SetData(ref m_bySex);
		SetData(ref m_byAge);
		SetData(ref byLanguage_Code);
		SetData(ref m_tstrNationCode, 10);
		
		// The log labels this packet PK_CM_MAKE_ACOUNT and the Facebook key m_i64AuthKey, so those
		// are the names to search for in the output.
		if(Util.IsLoging){ Util.Log(	"PK_CM_MAKE_ACOUNT Send-----\n "
										+ "m_byMarket_Type = " + m_byMarket_Type +	
										"\n m_byMakeType = " + m_byMakeType +
										"\n m_tstrRalraTia_UDID = " + m_tstrRalraTia_UDID +
										"\n m_tstrRalraTia_Auth_ID = " + m_tstrRalraTia_Auth_ID +
										"\n m_i64AuthKey = " + m_i64FaceBookKey +
										"\n m_szNickName = " + m_szNickName +
										"\n m_bySex = " + m_bySex +
										"\n  m_byAge = " + m_byAge +
										"\n  byLanguage_Code= " + byLanguage_Code + "/ (eLanguageCode)=" +Global.Get_Known_LC_for_Server()+ 
										"\n  m_tstrNationCode = " + m_tstrNationCode);}

		Release_REQ(ref NetMgr.m_pServer);
	 }
}


public class PK_CM_OVERLAP_RALRATIA_ID : PACKET
{
	public int		m_iUserKey;
	public byte		m_byLoginType;
	public string   m_tstrRalraTia_Auth_ID;
	public string   m_tstrGoogle_Auth_ID;
	public long		m_i64FaceBookKey;

	public PK_CM_OVERLAP_RALRATIA_ID()
	{
		ptcl = (short)PROTOCOL.CM_OVERLAP_RALRATIA_ID;
		// These defaults are replaced on every Send, which reloads the user key, login type and
		// auth values from Global.
		m_byLoginType = (byte)eLCA.la_Unknown;
		m_tstrRalraTia_Auth_ID = "0";
		m_i64FaceBookKey = 0;
		m_tstrGoogle_Auth_ID = "0";
	}
	
	public override void Send()
	{
		Initialize_REQ();
		m_iUserKey = Global.m_MyUserIndex.m_UKey;
		// The last connected account is captured before Refresh_Autorize_Info runs, so the login
		// type sent is the value held before that call. The auth IDs, by contrast, are read after
		// it.
		eLCA eLCAtemp = Global.m_Last_Connected_Account;
		Global.Refresh_Autorize_Info();
		m_byLoginType = (byte)eLCAtemp;
		m_tstrRalraTia_Auth_ID = Global.m_MyAuthInfo.GV_ID;
		m_i64FaceBookKey = Global.m_MyAuthInfo.FB_UKey;
		m_tstrGoogle_Auth_ID = Global.m_MyAuthInfo.GP_UKey;

		SetData(ref m_iUserKey);
		SetData(ref m_byLoginType);
		SetData(ref m_tstrRalraTia_Auth_ID, 16);
		SetData(ref m_tstrGoogle_Auth_ID, 30);
		SetData(ref m_i64FaceBookKey);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		
		if(Util.IsLoging){ Util.Log(    "PK_CM_OVERLAP_RALRATIA_ID Send ---\n m_iUserKey = " + m_iUserKey +
										"\n m_byLoginType = " + m_byLoginType + " / (eLCA)= " + (eLCA)m_byLoginType +
										"\n m_tstrRalraTia_Auth_ID = " + m_tstrRalraTia_Auth_ID +
										"\n m_tstrGoogle_Auth_ID= " + m_tstrGoogle_Auth_ID+
										"\n m_i64FaceBookKey  = " + m_i64FaceBookKey);}
		Release_REQ(ref NetMgr.m_pServer);
    }
}
