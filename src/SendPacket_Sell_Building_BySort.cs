/*
 * Sends a sell request for one building as soon as an instance is constructed, choosing the packet
 * class from the building's social type and, for two of those types, its database type. Every
 * branch follows the same order: create the packet, copy the building's key, fill the tile info
 * from the building data, log it, then send. Unmatched social types send nothing and only log an
 * error.
 */
using UnityEngine;

public class SendPacket_Sell_Building_BySort
{

    public SendPacket_Sell_Building_BySort(ref BuildingData _Data)
    {

        // The social type picks the outer branch; Decoration and MagicPouder also check the
        // database type below.
        eSocialType _SocialType = _Data.GetSocialType();

       
        switch(_SocialType)
        {
            case eSocialType.Decoration:
            {
                eDbType _DBType = _Data.GetDbType();
                // Floor and Wall each get their own packet class; any other decoration database
                // type falls through to the normal store packet.
                if (_DBType == eDbType.Floor)
                {

                    PK_CM_SELL_STORE_FLOOR _pkPacket_Ground = new PK_CM_SELL_STORE_FLOOR();
                    _pkPacket_Ground.m_UKey = _Data.GetUKey();
                    // SetBy takes the building data by ref, matching the ref parameter this
                    // constructor receives.
                    _pkPacket_Ground.m_BaseTileInfo.SetBy(ref _Data);
                    _pkPacket_Ground.m_BaseTileInfo.__Log(" PK_CM_SELL_STORE_FLOOR-->");
                    _pkPacket_Ground.Send();
                    _pkPacket_Ground = null;

                }
                else if (_DBType == eDbType.Wall)
                {

                    PK_CM_SELL_STORE_WALL _pkPacket_Flo = new PK_CM_SELL_STORE_WALL();
                    _pkPacket_Flo.m_UKey = _Data.GetUKey();
                    _pkPacket_Flo.m_BaseTileInfo.SetBy(ref _Data);
                    _pkPacket_Flo.m_BaseTileInfo.__Log(" PK_CM_SELL_STORE_WALL-->");
                    _pkPacket_Flo.Send();
                    _pkPacket_Flo = null;
                }
                else 
                {

                    PK_CM_SELL_STORE_NORMAL _pkPacket_Normal = new PK_CM_SELL_STORE_NORMAL();
                    _pkPacket_Normal.m_UKey = _Data.GetUKey();
                    _pkPacket_Normal.m_BaseTileInfo.SetBy(ref _Data);
                    _pkPacket_Normal.m_BaseTileInfo.__Log(" PK_CM_SELL_STORE_NORMAL-->");
                    _pkPacket_Normal.Send();
                    _pkPacket_Normal = null;
                }
            }
            break;
    
            case eSocialType.MagicPouder:
            {
                eDbType _DBType = _Data.GetDbType();
                // Only CfStore uses the chef packet, whose key field is m_ChefBuild_Key rather
                // than m_UKey; every other MagicPouder database type goes out as the MEPA packet.
                if (_DBType == eDbType.CfStore)
                {
                    PK_CM_SELL_CHEF_STORE _pkPacket_Chef = new PK_CM_SELL_CHEF_STORE();
                    _pkPacket_Chef.m_ChefBuild_Key = _Data.GetUKey();
                    _pkPacket_Chef.m_BaseTileInfo.SetBy(ref _Data);
                    _pkPacket_Chef.m_BaseTileInfo.__Log(" PK_CM_SELL_CHEF_STORE-->");
                    _pkPacket_Chef.Send();
                    _pkPacket_Chef = null;
                }
                else
                {
                    PK_CM_SELL_STORE_MEPA _pkPacket_MeFa = new PK_CM_SELL_STORE_MEPA();
                    _pkPacket_MeFa.m_UKey = _Data.GetUKey();
                    _pkPacket_MeFa.m_BaseTileInfo.SetBy(ref _Data);
                    _pkPacket_MeFa.m_BaseTileInfo.__Log(" PK_CM_SELL_STORE_MEPA-->");
                    _pkPacket_MeFa.Send();
                    _pkPacket_MeFa = null;

                }
            }
            break;    
            // Both coop types share one packet with no database type check.
            case eSocialType.Coop:
            case eSocialType.Coop_Only_Buddy:
            {
                PK_CM_SELL_STORE_COOP _pkPacket_Coop = new PK_CM_SELL_STORE_COOP();
                _pkPacket_Coop.m_UKey = _Data.GetUKey();
                _pkPacket_Coop.m_BaseTileInfo.SetBy(ref _Data);
                _pkPacket_Coop.m_BaseTileInfo.__Log(" PK_CM_SELL_STORE_COOP-->");
                _pkPacket_Coop.Send();
                _pkPacket_Coop = null;
            }
            break;
            default:
                // Item code and social type are logged together so an unhandled building can be
                // identified from the log alone.
                Util.LogError("What is it!?  ItemCode : " + _Data.GetItemCode() +  ", SocialType :" +  _Data.GetSocialType());
            break;
        }

    }


    public  void DoSomething()
    {
    }


}
