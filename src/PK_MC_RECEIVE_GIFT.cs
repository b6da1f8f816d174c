/*
 * Applies the server's answer to accepting a gift: the product code, its inventory placement, the
 * new coin, candy and powder totals, and a coop count. Process first closes the gift tab's popup
 * whenever the tab exists, whatever the result. On success it picks the confirmation popup by
 * product code, overwrites the three currency totals with the server values, tells the tab the
 * gift was accepted and passes the coop count to CoMgr.Receive_Buy. Two specific failures have
 * their own popups and all others use the generic failure popup. Loading is hidden last.
 */
using UnityEngine;

public class PK_MC_RECEIVE_GIFT : PACKET
{
	public byte m_AnsCode;		// eAnsCode
	
	public int  iGiftKey;
	public int  m_ProductCode;
	public byte byInvenType;
	public int  iInvenKey;
	public byte byScale;
	public int  iTotalCoin;
	public int  iTotalCandy;
	public int  iTotalPowder;
    public short sCurCoopCount;
	
	public  PK_MC_RECEIVE_GIFT( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode);
		GetData( out iGiftKey);
		GetData( out m_ProductCode);
		GetData( out byInvenType );
		GetData( out iInvenKey);
		GetData( out byScale);
		GetData( out iTotalCoin );
		GetData( out iTotalCandy );
		GetData( out iTotalPowder  );
        GetData(out sCurCoopCount);

        Release_ANS();
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() AnsCode= " + (eAnsCode)m_AnsCode
				+ "\n i64GiftKey =" + iGiftKey
				+ "\n m_ProductCode =" + m_ProductCode 
				+ "\n byInvenType =" + byInvenType
				+ "\n iInvenKey = " + iInvenKey
				+ "\n byScale = " + byScale
				+ "\n iTotalCoin = " + iTotalCoin
				+ "\n iTotalCandy = " + iTotalCandy
				+ "\n iTotalPowder = " + iTotalPowder
                + "\n sCurCoopCount= " + sCurCoopCount
				);          
				     
        }
		
		C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );
		Tap_Gift t = null;
		// Both the window and the tab are null-checked here, and t is kept so the success branch
		// can reuse it.
		if( c != null)
		{
			t = (Tap_Gift)c.GetTap( eTaps.UnderButton_Max );
			if( t != null ){
				t.Show_PopUp(false);	
			}
		}


        if (m_AnsCode == (int)eAnsCode.MIN)
		{
			D_item_ab_attribute._Data Item_ab_attData = csvLoader.m_item_ab_attribute.GetData(m_ProductCode);	

            if (Item_ab_attData != null)
            {
                MsgBox.Popup(70000128 ); // Gift 수령완료
            }
            else //제품코드 6으로 시직하는 판래퍼코드일때
            {
                // Integer division keeps the leading digit of an eight-digit code, for example
                // 61234567 / 10000000 = 6, and that case shows the same popup as a code found in
                // the attribute table.
                if(m_ProductCode/10000000==6)
                    MsgBox.Popup(70000128 ); 
                else
				    MsgBox.Popup(73000064); // 해당 아이템이 인벤토리로 전송되었습니다.

            }

            Global.m_MyInfo.SetCoin(iTotalCoin);
            Global.m_MyInfo.SetCandy(iTotalCandy);
            Global.m_MyInfo.SetPowderPoint(iTotalPowder);

			if( t != null )
				t.OnAcceptGift();

            CoMgr.Receive_Buy(sCurCoopCount, false);
        }
        else if (m_AnsCode == (int)eAnsCode.FAIL_COOP_NOT_OPEN)
        {
            MsgBox.Popup(70000200);//"공개KEY로 VIP가 되어 입장할수 없습니다. 조건을 충족시켜야 입장할수 있습니다.
        }
        else if (m_AnsCode == (int) eAnsCode.GIFT_LEVEL_NOT_ENOUGH) //레벨부족해서 선물을 못받을때
        {
            MsgBox.Popup(70000578);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }

        UiMain.Show_Loading(false);
    }

}
