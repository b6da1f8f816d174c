/*
 * Sell answer whose building type is looked up in the item attribute table from the sold tile's
 * item ID.
 */
using UnityEngine;

public class PK_MC_SELL_STORE_NORMAL : PK_MC_SELL_STORE
{
	public  PK_MC_SELL_STORE_NORMAL( ref PACKET data ) : base( ref data )
    {

    }

    public override void Process()
    {
		if(Util.IsLoging)
		{
			string s = GetType().ToString() ;
			__Log(s);
		}

		int iItemID = m_TileInfo.m_Item_ID;	
		D_item_i_attribute._Data ItemAttData = csvLoader.m_item_i_attribute.GetData(iItemID);
		eSocialType SocialType = (eSocialType)ItemAttData.Social_Type;
		eLayerType LayerType = (eLayerType)ItemAttData.Layer_Type;
		eDbType DbType = (eDbType)ItemAttData.DB_Type;
       
		// An item typed Normal on the Exterior layer is removed as eDbType.Exterior instead, so it
		// goes through the exterior removal path.
		if(DbType == eDbType.Normal && LayerType == eLayerType.Exterior)
		{
			DbType = eDbType.Exterior;
		}

		Process_ByDbType(DbType);
    }

}
