/*
 * Confirms the player's picture change. On success it sets MyIsKeyView to 1 and refreshes the
 * photo in the social window's UserInfo tab and in the UserInfo0 window, each only if it exists.
 * On failure it shows popup 70000129, and byPictureFlag is only logged.
 */
using UnityEngine;

public class PK_MC_SET_MYPICTURE : PACKET {
	
	public byte m_AnsCode;
	public byte byPictureFlag;
	
	public PK_MC_SET_MYPICTURE( ref PACKET data )
	{
		Initialize_ANS( ref data );

		GetData(out m_AnsCode);
		GetData(out byPictureFlag);

		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_AnsCode+"\n     byPictureFlag =" + byPictureFlag );
		}


		if(m_AnsCode == (byte)eAnsCode.Success)
		{
			Global.m_FriendPictureURLMgr.MyIsKeyView = 1;
			
			C_ui_social		Social	= UiMain.Get(eUI.SocialWindow) as C_ui_social;
			if(Social != null)
			{
				Tap_UserInfo userInfoTap = Social .GetTap( eTaps.UserInfo ) as Tap_UserInfo;
				
				if(userInfoTap != null)
				{
					userInfoTap.SetPhoto_n_Popup();
				}
			}
			
			// 유저 정보창
			C_ui_userInfo0	userInfo	= UiMain.Get(eUI.UserInfo0) as C_ui_userInfo0;
			if(userInfo != null)
			{
				userInfo.Refresh_PhotoForce();
			}
		}
		else
		{
			MsgBox.Popup(70000129 );
		}
	}
}
