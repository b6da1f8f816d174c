/*
 * Applies a reward answer that carries the player's new coin, candy, powder and heart totals plus
 * two bonus item IDs. On success Process replaces those four totals with the server values. It
 * then queues a common message by string code through MsgMgr rather than opening a popup.
 * Otherwise the generic failure popup is shown. The bonus item IDs are only logged.
 */
using UnityEngine;

public class PK_MC_REWARD_ROSE_ITEM : PACKET
{
	public byte byResult; // eAnsCode
	public int iCoin;
	public int iCandy;
	public int iPowder;
	public int iHeart;
	public int iBonus_ItemID_01;
	public int iBonus_ItemID_02;
	
	public  PK_MC_REWARD_ROSE_ITEM( ref PACKET data )
    {
		Initialize_ANS( ref data );
		GetData( out byResult );
		GetData( out iCoin );
		GetData( out iCandy );
		GetData( out iPowder );
		GetData( out iHeart );
		GetData( out iBonus_ItemID_01 );
		GetData( out iBonus_ItemID_02 );
		Release_ANS();
    }

   	public override void Process()
	{
        if (Util.IsLoging)
        {
            string s = GetType().ToString() ;
            Util.Log(s + " Process() AnsCode: " + (eAnsCode) byResult
                + "\n iCoin : " + iCoin 
                + "\n iPowder : " + iPowder 
                + "\n iHeart : " + iHeart
                + "\n iBonus_ItemID_01 : " + iBonus_ItemID_01
                + "\n iBonus_ItemID_02 : " + iBonus_ItemID_02
                );                
        }

        if(byResult == (int)eAnsCode.MIN)
        {
			Global.m_MyInfo.SetCoin(iCoin);
			Global.m_MyInfo.SetCandy(iCandy);
			Global.m_MyInfo.SetPowderPoint(iPowder); 
            Global.m_MyInfo.SetHeartPoint(iHeart);

			MsgMgr.AddMsg( eMsgType.CommonMsg_byStringCode, 70000540);	
		}
		else
		{
            MsgBox.Popup_FAIL(ptcl, byResult);
        }
    }

}
