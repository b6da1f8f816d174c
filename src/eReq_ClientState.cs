/*
 * Two paths for sending a client-state request, game (0) and social (1).
 */
using UnityEngine;
public enum eReq_ClientState
{
    Game_Send_Req_ClientState,
    Social_Send_Req_ClientState,
};
