using UnityEngine;

/// <summary>
/// Values below Max_Client are raised by the client itself; from S_Coop_Request on they come from
/// the server.
/// </summary>
public enum ePushType
{
    Building,			
    Coop_PrdocuingFinish,
    Mepa_ProducingFinish,
    Max_Client,
//Server 
    S_Coop_Request = 3,
    S_Coop_Reward,
    S_Mepa_Request,
    S_New_Gift,
    S_New_Msg,
    S_Add_Me,
    PHOTO,
    C_DrateRel_Event,
    Max,
    Coin_Send = Max,	// alarm type only (PK_MC_REQUEST_ALARM), not one of the 11 push options Max counts
};
