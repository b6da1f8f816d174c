/*
 * Reads the reply to a sent message, including the recipient's szGcm_ID and a COptionFlag, and on
 * success may request a server push; failures show the failure popup.
 */
using UnityEngine;

public class PK_MC_SEND_MESSAGE : PACKET {
	public byte			byResult;
	public int	iFriend_UserKey;
	public string	szID;
	public string	szGcm_ID;
	
	public COptionFlag	cOption;
	
	public long i64KakaoKey;
	
	public PK_MC_SEND_MESSAGE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out byResult);
		GetData(out iFriend_UserKey);
		GetData(out szID		,13);
		GetData(out szGcm_ID	,64);
		GetData(out cOption);
		GetData(out i64KakaoKey);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode=" + ((eAnsCode)byResult)
			          + "\n i64Friend_UserKey=" 	+ iFriend_UserKey
			          + "\n szID=" 	+ szID
			          + "\n szGcm_ID=" 	+ szGcm_ID
			          + "\n i64KakaoKey="	+ i64KakaoKey
			          );
			
			cOption.__Log(pakectName);
		}
		
		if( byResult == (byte)eAnsCode.Success )
		{
			// A push of type S_New_Msg to szGcm_ID is requested only when m_byGameConnect is 0 and
			// m_byNew_Msg is 1; any other combination sends nothing.
			if (cOption.m_byGameConnect == 0 && cOption.m_byNew_Msg == 1)
			{
				Global.ServerPush(ePushType.S_New_Msg, szGcm_ID);
			}
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl,byResult );
		}
	}
	
}
