/*
 * Parses the server's reply to a gacha draw and applies it to the client. The constructor reads
 * each field in turn between Initialize_ANS and Release_ANS, so the order of the GetData calls has
 * to match the packet layout. Process hides the loading indicator and then branches on the result
 * code. On success it copies the server's currency totals into Global.m_MyInfo and passes the
 * prize to GotchaMgr. On failure it shows a popup and closes both gacha screens.
 */
using UnityEngine;

// 가챠 실행
public class PK_MC_ACTION_GOTCHA : PACKET
{
	public byte		byResult;
	public byte		byGotchaType;
	public byte		byFreeGotchaCount;
	public byte		byStraightCount;
	public byte		byReceive_ItemType;
	public int		iReceive_Value;
	public int		iCoin;
	public int		iCandy;
	public int		iHeart;
	public int		iPowder;
	public int		iNewMepa;
	public PK_MC_ACTION_GOTCHA(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byGotchaType);
		GetData(out byFreeGotchaCount);
		GetData(out byStraightCount);
		GetData(out byReceive_ItemType);
		GetData(out iReceive_Value);
		GetData(out iCoin);
		GetData(out iCandy);
		GetData(out iHeart);
		GetData(out iPowder);
		GetData(out iNewMepa);
		Release_ANS();
	}

	#region Access
	#endregion
	#region Internal Operation
	public override void Process()
	{
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() AnsCode: " + (eAnsCode)byResult +
				"\n  byGotchaType = " + byGotchaType
				 + "\n  byFreeGotchaCount = " + byFreeGotchaCount
				 + "\n  byStraightCount = " + byStraightCount
				 + "\n  byReceive_ItemType = " + byReceive_ItemType
				 + "\n  iReceive_Value = " + iReceive_Value
				 + "\n  iCoin = " + iCoin
				 + "\n  iCandy = " + iCandy
				 + "\n  iHeart = " + iHeart
				 + "\n  iPowder = " + iPowder
				 + "\n  iNewMepa = " + iNewMepa
				) ;
		}
		
		eAnsCode _Code = (eAnsCode)byResult;
		// The loading indicator is cleared before the branch, so it disappears on both success and
		// failure.
		UiMain.Show_Loading( false );
		if( _Code == eAnsCode.eSUCCESS ) {
			// These are absolute totals from the server that replace the local values; nothing is
			// added to them.
			Global.m_MyInfo.SetCoin( iCoin );
			Global.m_MyInfo.SetCandy( iCandy );
			Global.m_MyInfo.SetHeartPoint( iHeart );
			Global.m_MyInfo.SetPowderPoint( iPowder );
			Global.m_MyInfo.Set_NewMepa( iNewMepa );
			
			GotchaMgr.Receive_Action( byFreeGotchaCount,
									byReceive_ItemType,
									iReceive_Value ) ;
		}
		else {
			// Every non-success code shows the same message, whichever code the server sent.
			MsgBox.Popup( 70000522 ) ;
			
			UiMain.Show( eUI.Gotcha, false ) ;
			UiMain.Show( eUI.GotchaPlay, false ) ;
		}
	}
	#endregion
}
