/*
 * Handles the server's answer to selling a chef store building. The constructor reads the new
 * coin, candy and deco totals and at once computes the coin and candy gains against the player's
 * current values, before Process has applied anything. Process records the receive and hides
 * loading. On success it plays a flying coin effect with the gain, stores the new totals and
 * removes the building as eDbType.CfStore.
 */
using UnityEngine;

public class PK_MC_SELL_CHEF_STORE : PACKET
{
	public byte			m_AnsCode;
	public int			m_ChefBuild_Key;

	public BaseTileInfo	m_TileInfo;
	public int			m_Coin;
	public int			m_Candy;	
	public int			m_DecoPoint; //currentDecoPoint

	int m_GetCoin;
	int m_GetCandy;
	int m_GetDecoPoint;
	
	
	public  PK_MC_SELL_CHEF_STORE( ref PACKET data )
    {
		Initialize_ANS( ref data );
		

		GetData( out m_AnsCode );
		GetData( out m_ChefBuild_Key );

		GetData( out m_TileInfo	);
		GetData( out m_Coin );
		GetData( out m_Candy	);
		GetData( out m_DecoPoint );
		
		
		// The gain must be taken here, before SetCoin runs: for example, 1500 returned against
		// 1200 held gives 300, while after the update the difference would be 0.
		m_GetCoin = m_Coin - Global.m_MyInfo.GetCoin();
		m_GetCandy = m_Candy - Global.m_MyInfo.GetCandy();

		Release_ANS();
    }

   	public override void Process()
	{
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        UiMain.Show_Loading(false);

        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
            Util.Log(
				s + " Process() AnsCode: " + (eAnsCode)m_AnsCode
				+ "\n m_ChefBuild_Key: " + m_ChefBuild_Key
				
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

		GetEffectMgr.Create_FlyingEffect_2( m_ChefBuild_Key, eDbType.CfStore, m_GetCoin  );       
                   
		Global.m_MyInfo.SetCoin(m_Coin);
		Global.m_MyInfo.SetCandy(m_Candy);	
		Global.m_MyInfo.SetDecoPoint(m_DecoPoint);	

		BuildingMgr.Remove( m_ChefBuild_Key, eDbType.CfStore );
    }

}
