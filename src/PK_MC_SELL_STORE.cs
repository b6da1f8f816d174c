/*
 * Base for sell answers whose building type is chosen by a subclass. The constructor reads the
 * tile info and the new coin, candy, deco and max-powder values, and captures the coin gain
 * against the current coin before anything is applied. Subclasses call __Log and then
 * Process_ByDbType with their type. That method records the receive and stops on a non-MIN result.
 * Otherwise it plays the coin effect, stores the new totals including the powder cap, and removes
 * the building under that type.
 */
using UnityEngine;

public class PK_MC_SELL_STORE : PACKET
{
	public byte			m_AnsCode;
	public int			m_UKey;

	public BaseTileInfo	m_TileInfo;
	public int			m_Coin;
	public int			m_Candy;	
	public int			m_DecoPoint;
	public int			iMaxPowderPoint;

	int m_GetCoin;
	int m_GetCandy;
	int m_GetDecoPoint;	
	
	
	public  PK_MC_SELL_STORE( ref PACKET data )
    {
		Initialize_ANS( ref data );
		

		GetData( out m_AnsCode );
		GetData( out m_UKey );

		GetData( out m_TileInfo	);
		GetData( out m_Coin );
		GetData( out m_Candy	);
		GetData( out m_DecoPoint );
		GetData( out iMaxPowderPoint );
		
		m_GetCoin = m_Coin - Global.m_MyInfo.GetCoin();
		m_GetCandy = m_Candy - Global.m_MyInfo.GetCandy();

		Release_ANS();
    }

	protected void __Log(string _className)
	{		
		if(Util.IsLoging)            		
			Util.Log(
				_className + " Process() AnsCode: " + (eAnsCode)m_AnsCode
				+ "\n Ukey: " + m_UKey
				
                + "\n m_Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin()                 
                + "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy()                 
                + "\n m_DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint()                 
				+ "\n iMaxPowderPoint= " + iMaxPowderPoint + ", my:" + Global.m_MyInfo.GetPowderPoint_Max()   
			);                
	}

	public void Process_ByDbType(eDbType _dbType)
	{
		NetworkCheckingMgr.SetReceveInfo(ptcl);

		if(m_AnsCode != (int)eAnsCode.MIN)
        {
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);	 
			return;
		}

		GetEffectMgr.Create_FlyingEffect_2( m_UKey, _dbType, m_GetCoin );
                   
		Global.m_MyInfo.SetCoin(m_Coin);
		Global.m_MyInfo.SetCandy(m_Candy);	
		Global.m_MyInfo.SetDecoPoint(m_DecoPoint);	
		Global.m_MyInfo.SetPowderPoint_Max(iMaxPowderPoint);

		BuildingMgr.Remove( m_UKey, _dbType );
		// Loading is hidden only on success, because the failure path returns before reaching this
		// line.
		UiMain.Show_Loading( false );
	}

}
