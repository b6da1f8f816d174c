using UnityEngine;

public class PK_MC_LOAD_MESSAGE : PACKET {
	public byte			m_AnsCode;
	public byte			byPage;
	public byte			byFinish_Flag;
	public int		i64MESSAGEKey;
	public int		i64User_Key;
	public string	szID;
	public byte			byPictureFlag;
	public string	szMessage;
	public long		i64MESSAGETime;
	public byte			byMessageType;		//	쪽지 타입...
	public byte			byNewFlag;			//	과거 기록 0, 신규 1...
	public byte			byShow_Picture_Flag;		// 보여야할 사진...
	
	/// <summary>
	/// Each reply carries one message; byPage and byFinish_Flag let the message tab page through a
	/// list that spans several replies.
	/// </summary>
	public PK_MC_LOAD_MESSAGE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out m_AnsCode );
		GetData(out byPage );
		GetData(out byFinish_Flag );
		GetData(out i64MESSAGEKey);
		GetData(out i64User_Key );
		GetData(out szID		,13	);
		GetData(out byPictureFlag );
		GetData(out szMessage	,121 );
		GetData(out i64MESSAGETime);
		GetData(out byMessageType );		//	쪽지 타입...
		GetData(out byNewFlag );			//	과거 기록 0, 신규 1...
		GetData(out byShow_Picture_Flag );	// 보여야할 사진...
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() byResult: " + (eAnsCode)m_AnsCode
			          +"\n byFinish_Flag  : "    + byFinish_Flag
			          +"\n i64MESSAGEKey  :"    + i64MESSAGEKey
			          +"\n i64User_Key  :"    + i64User_Key
			          );
		}
		
		if ( m_AnsCode == (byte)eAnsCode.Success )
		{
			// The reply is dropped when the social window was never created; otherwise its
			// Message tab is assumed to exist.
			C_ui_social social = (C_ui_social)UiMain.Get( eUI.SocialWindow );
			if ( social != null )
				(social.GetTap(eTaps.Message) as Tap_Message)._MC_LOAD_MESSAGE( this );
			
		}
		else
		{
			// On failure the message tab is never called, so it receives no finish flag for this
			// page.
			MsgBox.Popup_FAIL( ptcl,m_AnsCode);
		}
	}
}
