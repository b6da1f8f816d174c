/*
 * Reads a one-byte result for setting the player's introduction and passes success or failure to
 * the social window's user info tab; on failure it also pops up a common error text formatted with
 * the protocol number and result.
 */
using UnityEngine;

public class PK_MC_SET_MYINTRODUCE : PACKET {
	public byte			m_byResult;
	
	public	int m_Ptcl;
	
	public PK_MC_SET_MYINTRODUCE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		GetData(out m_byResult);
		
		// The protocol number is kept for the error text below.
		m_Ptcl = data.ptcl;
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_byResult);
			Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
		}
		
		// Looked up once for both branches; if the window was never created, a failure still shows
		// the popup.
		C_ui_social social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
		
		if( m_byResult == (byte)eAnsCode.Success )
		{
			if( social != null )
				((Tap_UserInfo)social.GetTap(eTaps.UserInfo)).RecevMyIntroduce(true);
			
		}
		else
		{
			if( social != null )
				((Tap_UserInfo)social.GetTap(eTaps.UserInfo)).RecevMyIntroduce(false);
			string strErr = csvLoader.m_string_common.GetName(70000010) ;
			string strTemp = string.Format(strErr , m_Ptcl,m_byResult);
			MsgBox.Popup(strTemp);
		}
		
	}
}
