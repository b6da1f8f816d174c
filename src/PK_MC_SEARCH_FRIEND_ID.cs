/*
 * Reads one friend-search result and hands the whole packet to the AddFriend tab's search tab when
 * that tab is selected; failures show the failure popup.
 */
using UnityEngine;

public class PK_MC_SEARCH_FRIEND_ID : PACKET {
	public	byte	m_byResult;
	public byte			byFinish_Flag;
	public byte			byPage;
	public int	iView_UserKey;
	public string	szID;
	public byte			byPictureFlag;						
	public byte			byShow_Picture_Flag;		// 보여야할 사진...
	
	public PK_MC_SEARCH_FRIEND_ID( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out m_byResult);
		GetData(out byFinish_Flag );
		GetData(out byPage );
		GetData(out iView_UserKey);
		GetData(out szID		,13);
		GetData(out byPictureFlag );		
		GetData(out byShow_Picture_Flag );
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_byResult
			    +"\n byFinish_Flag "    + byFinish_Flag
			    +"\n byPage "    + byPage
			    +"\n iView_UserKey "    + iView_UserKey
			    +"\n szID "    + szID
			    +"\n byShow_Picture_Flag "    + byShow_Picture_Flag
			          );
		}
		
		// A successful reply with iView_UserKey 0 is not registered with the picture manager, yet
		// it is still forwarded below, so the search tab receives it too.
		if( m_byResult == (byte)eAnsCode.Success && iView_UserKey != 0)
		{
			Global.m_FriendPictureURLMgr.Add(iView_UserKey, byPictureFlag, byShow_Picture_Flag );
		}
		
		// The social window is looked up before the result check but is used only on success.
		C_ui_social social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
		
		if( m_byResult == (byte)eAnsCode.Success )
		{
			if(social.SelectIndex == eTaps.AddFriend)
			{
				((Tap_AddFriend)social.GetTap(eTaps.AddFriend)).GetSearchTab().Recv_PK_MC_SEARCH_FRIEND_ID(this);
			}
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl,m_byResult );
			
		}
	}
}
