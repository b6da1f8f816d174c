/*
 * Handles the answer to selling a building of type eDbType.Mepa, with the same layout and steps as
 * the coop sell answer. The constructor captures the coin gain as the returned coin minus the
 * current coin; for example, 800 returned against 650 held gives 150. It must do so here because
 * Process overwrites the current coin after the effect. A non-MIN result shows the failure popup
 * and returns early. Success plays the effect, stores coin, candy and deco point, removes the
 * building and hides loading.
 */
using UnityEngine;

public class PK_MC_SELL_STORE_MEPA : PACKET
{
	public byte			m_AnsCode;
	public int			m_UKey;

	public BaseTileInfo	m_TileInfo;
	public int			m_Coin;
	public int			m_Candy;	
	public int			m_DecoPoint; //currentDecoPoint

	int m_GetCoin;
	int m_GetCandy;
	int m_GetDecoPoint;
	
	
	public  PK_MC_SELL_STORE_MEPA( ref PACKET data )
    {
		Initialize_ANS( ref data );
		

		GetData( out m_AnsCode );
		GetData( out m_UKey );

		GetData( out m_TileInfo	);
		GetData( out m_Coin );
		GetData( out m_Candy	);
		GetData( out m_DecoPoint );
		
		
		m_GetCoin = m_Coin - Global.m_MyInfo.GetCoin();
		m_GetCandy = m_Candy - Global.m_MyInfo.GetCandy();

		Release_ANS();
    }

   	public override void Process()
	{
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
            Util.Log(
				s + " Process() AnsCode: " + (eAnsCode)m_AnsCode
				+ "\n Ukey: " + m_UKey
				
                + "\n m_Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin()                 
                + "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy()                 
                + "\n m_DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint()                 
);                
        }

        if(m_AnsCode != (int)eAnsCode.MIN)
        {
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);	 
			return;
		}

		GetEffectMgr.Create_FlyingEffect_2( m_UKey, eDbType.Mepa, m_GetCoin  );
                   		
		Global.m_MyInfo.SetCoin(m_Coin);
		Global.m_MyInfo.SetCandy(m_Candy);	
		Global.m_MyInfo.SetDecoPoint(m_DecoPoint);	

		BuildingMgr.Remove( m_UKey, eDbType.Mepa );
		UiMain.Show_Loading( false );
    }

}
