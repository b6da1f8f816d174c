/*
 * On a successful sleep-user invite, sends an invite message through PhonePlugin with a generated
 * key string and marks the matching entry of Global.m_KakaoRestUser as invited; failures show the
 * failure popup. The send result arrives later through OnKakaoSendMessageFunc, which only logs it.
 */
using UnityEngine;

public class PK_MC_SEND_SLEEP_USER_INVITE : PACKET {
	public byte		byResult;
	public long		i64MyKakaoKey;
	public long		i64FriendKakaoKey;
	
	public PK_MC_SEND_SLEEP_USER_INVITE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out byResult);
		GetData(out i64MyKakaoKey);
		GetData(out i64FriendKakaoKey);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode= " + (eAnsCode)byResult
			          +"\n i64MyKakaoKey = "    + i64MyKakaoKey
			          +"\n i64FriendKakaoKey= "    + i64FriendKakaoKey
			          );
		}
		
		if( byResult == (byte)eAnsCode.Success )
		{
			// The key string is "_" + time + "_" + i64MyKakaoKey, where time is server time plus
			// elapsed ticks; server time 1000, 5 ticks and key 42 give "_1005_42".
			long	lCurTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
			string	strKakaoKey = string.Format("_{0}_{1}", lCurTime.ToString(), i64MyKakaoKey);
			
			if(Util.IsLoging)
			{
				Util.Log("KakaoSendInviteMessage / i64FriendKakaoKey : "    + i64FriendKakaoKey + " /  Global.m_MyNickName:" + Global.m_MyNickName);
				Util.Log( "strExecuteUrl : " + strKakaoKey );
			}
			
			PhonePlugin.KakaoSendInviteMessage(
				new PhonePlugin.OnKakaoSendMessageFunc(OnKakaoSendMessageFunc), i64FriendKakaoKey.ToString(), "159", Global.m_MyNickName, strKakaoKey.ToString()
				);
			
			// Only the first entry whose m_KakaoKey matches is marked, and no entry changes when
			// none matches.
			for(int i=0; i< Global.m_KakaoRestUser.Count; i++)
			{
				if(Global.m_KakaoRestUser[i].m_KakaoKey == i64FriendKakaoKey)
				{
					Global.m_KakaoRestUser[i].m_IsInviteUser = true;
					Util.Log( "****************FALSE ");
					break;
				}
			}
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl,byResult );
		}
	}
	
	private void	OnKakaoSendMessageFunc(bool bRet, int nError)
	{
		if(Util.IsLoging)
		{
			Util.Log ("OnKakaoSendMessageFunc result =" + bRet + "error:" + nError);
		}
	}
}
