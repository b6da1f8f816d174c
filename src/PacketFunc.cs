/*
 * Turns a building purchase, harvest or move into a network packet. Each constructor sends its
 * packet, choosing the packet type from the building's eSocialType and, for decoration and
 * magic-powder buildings, its eDbType. Purchases copy tile info from the BuildingData itself,
 * while moves take the new tile info and scale settings from the caller. Social types not listed
 * are only logged as errors.
 */
using UnityEngine;


/// <summary>
/// Send packet_ buy building_ by sort.
/// </summary>
public class SendPacket_Buy_Building_BySort
{
	public SendPacket_Buy_Building_BySort( ref BuildingData _Data )
	{
		if( Util.IsLoging )
		{
			Util.Log("SendPacket_Buy_Building_BySort productCode : " + _Data.GetProductCode() );
		}

		// Decoration is split into floor, wall and everything else; magic-powder buildings into
		// chef stores and the rest. Both coop types share one packet.
		eSocialType socialtype = _Data.GetSocialType();
		Util.Log("@@@@@@@@@@@@@@@@@@eSocialType : " + _Data.GetSocialType());
		switch( socialtype )
		{
		case eSocialType.Decoration:
			eDbType decotype = _Data.GetDbType();
			if( decotype == eDbType.Floor )
			{
				PK_CM_BUY_STORE_FLOOR pk = new PK_CM_BUY_STORE_FLOOR();
				{
					pk.m_ProductID = _Data.GetProductCode();
					pk.m_BaseTileInfo.SetBy( ref _Data );
					pk.m_BaseTileInfo.__Log(" PK_CM_BUY_STORE_FLOOR-->");
					pk.Send();
					pk = null;
				}
			}else if( decotype == eDbType.Wall )
			{
				PK_CM_BUY_STORE_WALL pk = new PK_CM_BUY_STORE_WALL();
				{
					pk.m_ProductID = _Data.GetProductCode();
					pk.m_BaseTileInfo.SetBy( ref _Data );
					pk.m_BaseTileInfo.__Log(" PK_CM_BUY_STORE_WALL-->");
					pk.Send();
					pk = null;
				}
			}else
			{
				PK_CM_BUY_STORE_NORMAL pk = new PK_CM_BUY_STORE_NORMAL();
				{
					pk.m_ProductID = _Data.GetProductCode();
					pk.m_BaseTileInfo.SetBy( ref _Data );
					pk.m_BaseTileInfo.__Log(" PK_CM_BUY_STORE_NORMAL-->");
					pk.Send();
					pk = null;
				}
			}			
			break;
		case eSocialType.MagicPouder:
			eDbType mepatype = _Data.GetDbType();
			if( mepatype == eDbType.CfStore )
			{
				// The chef-store packet stores the product code in m_ShopID, not m_ProductID.
				PK_CM_BUY_CHEF_STORE pk = new PK_CM_BUY_CHEF_STORE();
				pk.m_ShopID	= _Data.GetProductCode();
				pk.m_BaseTileInfo.SetBy( ref _Data );
				pk.m_BaseTileInfo.__Log("PK_CM_BUY_STORE_GEM_OBJECT -->");
				pk.Send();
				pk = null;
			}
			else
			{
				PK_CM_BUY_STORE_MEPA pk = new PK_CM_BUY_STORE_MEPA();
				pk.m_ProductID = _Data.GetProductCode();
				pk.m_BaseTileInfo.SetBy( ref _Data );
				pk.m_BaseTileInfo.__Log(" PK_CM_BUY_STORE_MEPA-->");
				pk.Send();
				pk = null;
			}
			
			break;
		case eSocialType.Coop:
		case eSocialType.Coop_Only_Buddy:
			PK_CM_BUY_STORE_COOP pk_2 = new PK_CM_BUY_STORE_COOP();
			pk_2.m_ProductID = _Data.GetProductCode();
			pk_2.m_BaseTileInfo.SetBy( ref _Data );
			pk_2.m_BaseTileInfo.__Log(" PK_CM_BUY_STORE_COOP-->");
			pk_2.Send();
			pk_2 = null;
			break;
		default:
			// Unlike the harvest and move classes, an unknown type here is reported only when
			// logging is on.
			if( Util.IsLoging )
			{
				Util.LogError ( "What is it!?  ProductCode : " 
				               +", SocialType :" +  _Data.GetSocialType() );
			}
			break;
		}
	}
	
	public void DoSomething()
	{
		return;
	}
}

/// <summary>
/// Send packet_ harvest_ building_ by sort.
/// </summary>
public class SendPacket_Harvest_Building_BySort
{
	public SendPacket_Harvest_Building_BySort( ref BuildingData _Data )
	{
		eSocialType socialtype = _Data.GetSocialType();
		switch( socialtype )
		{
		// Harvesting a decoration sends nothing.
		case eSocialType.Decoration:			
			break;
		case eSocialType.MagicPouder:
			
			PK_CM_HARVEST_STORE_COOKING pk = new PK_CM_HARVEST_STORE_COOKING();
			pk.byChefID			= (byte)_Data.Get_Chef_ID();
			pk.iMenu_ID			= _Data.Get_Cook_ID();
			pk.iMePaObject_Key	= _Data.GetUKey();
			pk.cBaseInfo.SetBy( ref _Data );
			// Harvest type is 1 when a coop on this building has been accepted, otherwise 0.
			if( _Data.GetCoopState() == eCoopState.Accept )
			{
				pk.byHarvestType = 1;
			}else
			{
				pk.byHarvestType = 0;
			}

			pk.byMenuIndex		= _Data.Get_Cook_Index();
			pk.byMenuGrade		= _Data.Get_Cook_Grade();

			if( Util.IsLoging )
			{
				Util.Log("PK_CM_HARVEST_STORE_COOKING \n byChefID=" + pk.byChefID + "\n iMenu_ID=" + pk.iMenu_ID + "\n byMenuIndex=" + pk.byMenuIndex + "\n byMenuGrade=" + pk.byMenuGrade + "\n byHarvestType=" + pk.byHarvestType + "\n iMePaObject_Key=" + pk.iMePaObject_Key );
			}

			pk.Send();
			pk = null;
			break;
		case eSocialType.Coop:
		case eSocialType.Coop_Only_Buddy:			
			PK_CM_HARVEST_STORE_COOP pk_2 = new PK_CM_HARVEST_STORE_COOP();
			pk_2.m_UKey = _Data.GetUKey();
			pk_2.iFriend_UserKey = _Data.m_FriendInfo.UserKey;
			// The friend key is set before the check, so it is sent with either flag; byCoopFlag
			// alone says whether the coop was accepted.
			if( _Data.GetCoopState() == eCoopState.Accept )
			{
				pk_2.byCoopFlag = 1;
				pk_2.iFriend_UserKey = _Data.m_FriendInfo.UserKey;
			}else
			{
				pk_2.byCoopFlag = 0;
			}
			pk_2.m_BaseTileInfo.SetBy( ref _Data );
			pk_2.Send();
			pk_2 = null;
			// Only the coop harvest shows the loading indicator, without its mark.
			UiMain.Show_Loading_NoMark( true );
			break;
		default:
			Util.LogError ( "What is it!?  ItemCode : " + _Data.GetItemCode() + ", SocialType :" 
			               +  _Data.GetSocialType() );
			break;
		}
	}
	
	public void DoSomething()
	{
		return;
	}
}


/// <summary>
/// Send packet_ move_ building_ by sort.
/// </summary>
public class SendPacket_Move_Building_BySort
{
	public SendPacket_Move_Building_BySort( ref BuildingData _Data, ref BaseTileInfo _BaseTileInfo, byte _IsChangeScale , byte _ScaleStep )
	{
		eSocialType socialtype = _Data.GetSocialType();
		eDbType decotype = _Data.GetDbType();
		
		if( Util.IsLoging )
		{
			Util.Log("SendPacket_Move_Building_BySort :: \n _Data =" + _Data.GetItemCode() + "\n dbType =" + decotype + "\n _IsChangeScale=" + _IsChangeScale + "\n _ScaleStep=" + _ScaleStep );
		}

		switch( socialtype )
		{
		case eSocialType.Decoration:
			// The floor move packet has no scale fields, so scale arguments are dropped for
			// floors.
			if( decotype == eDbType.Floor )
			{
				PK_CM_MOVE_STORE_FLOOR pk = new PK_CM_MOVE_STORE_FLOOR();
				{
					pk.m_UKey = _Data.GetUKey();
					pk.m_BaseTileInfo = _BaseTileInfo;
					pk.Send();
					pk = null;
				}
			}else if( decotype == eDbType.Wall )
			{
				PK_CM_MOVE_STORE_WALL pk = new PK_CM_MOVE_STORE_WALL();
				{
					pk.m_UKey					= _Data.GetUKey();
					pk.m_BaseTileInfo			= _BaseTileInfo;

					pk.byScaleFlag				= _IsChangeScale;
					pk.byScaleValue				= _ScaleStep;
					pk.Send();
					pk = null;
				}
			}else
			{
				PK_CM_MOVE_STORE_NORMAL pk = new PK_CM_MOVE_STORE_NORMAL();
				{
					pk.m_UKey					= _Data.GetUKey();
					pk.m_BaseTileInfo			= _BaseTileInfo;
					pk.byScaleFlag				= _IsChangeScale;
					pk.byScaleValue				= _ScaleStep;
					pk.Send();
					pk = null;
				}
			}
			break;
		case eSocialType.MagicPouder:
			// Chef stores use their own packet, whose key and tile fields have different names.
			if( decotype == eDbType.CfStore )
			{
				PK_CM_MOVE_CHEF_STORE pk = new PK_CM_MOVE_CHEF_STORE();
				pk.m_ChefBuild_Key	= _Data.GetUKey();
				pk.m_BaseInfo		= _BaseTileInfo;
				pk.byScaleFlag		= _IsChangeScale;
				pk.byScaleValue		= _ScaleStep;
				pk.Send();
				pk = null;
			}
			else
			{
				PK_CM_MOVE_STORE_MEPA pk = new PK_CM_MOVE_STORE_MEPA();
				{
					pk.m_UKey = _Data.GetUKey();
					pk.m_BaseTileInfo = _BaseTileInfo;
					pk.byScaleFlag				= _IsChangeScale;
					pk.byScaleValue				= _ScaleStep;
					pk.Send();
					pk = null;
				}
			}
			break;
		case eSocialType.Coop:
		case eSocialType.Coop_Only_Buddy:
			PK_CM_MOVE_STORE_COOP pk_2 = new PK_CM_MOVE_STORE_COOP();
			{
				pk_2.m_UKey = _Data.GetUKey();
				pk_2.m_BaseTileInfo = _BaseTileInfo;
				pk_2.byScaleFlag	= _IsChangeScale;
				pk_2.byScaleValue	= _ScaleStep;
				pk_2.Send();
				pk_2 = null;
			}
			break;
		default:
			Util.LogError ( "What is it!?  ItemCode : " + _Data.GetItemCode() + ", SocialType :" 
			               +  _Data.GetSocialType() );
			break;
		}
	}
	
	public void DoSomething()
	{
		return;
	}
}
