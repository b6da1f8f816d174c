/*
 * Handles an alarm pushed about a friend's action. A coin-send alarm shows a sliding message with
 * the friend's nickname and adds m_iObj_Key to both rose counters. Any other alarm shows a typed
 * sliding popup. Only while the player is in their own house, it also marks a coop or Mepa
 * building as requested by that friend. The object key is a rose amount in the first case and a
 * building key in the others.
 */
using UnityEngine;

public class PK_MC_REQUEST_ALARM : PACKET
{
    public int iFriendUKey;
    public string strNick;
    public byte byAlarmType;
    public int m_iObj_Key;
    public byte byPicture_Flag;


    public PK_MC_REQUEST_ALARM(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out iFriendUKey);
            // The nickname is read with a fixed length of 13.
            GetData(out strNick, 13);
            GetData(out byAlarmType);
            GetData(out m_iObj_Key);
            GetData(out byPicture_Flag);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();

            Util.Log(str + "\n" +
                   " iFriendUKey=" + iFriendUKey + "\n" +
                   " strNick=" + strNick + "\n" +
                   " byAlarmType=" + byAlarmType + "\n" +
                   " m_iObj_Key=" + m_iObj_Key + "\n" +
                   " byPicture_Flag=" + byPicture_Flag);

        }

        if (byAlarmType == (byte)ePushType.Coin_Send)
        {
            string message = string.Format(csvLoader.m_string_common.GetName(70000525), strNick);
            UiMain.Show_PopUp_Sliding(message);

            // For this alarm type the object key carries the amount, so mRoseCount and
            // mMyRoseCount both grow by it before the user info UI refreshes.
            Global.m_MyInfo.mRoseCount += m_iObj_Key;
            Global.m_MyInfo.mMyRoseCount += m_iObj_Key;
            UiMain.Refresh(eUI.UserInfo0);
        }
        else
        {
            ePushType type = (ePushType)byAlarmType;
            UiMain.Show_PopUp_Sliding(type, strNick);

            // Building updates apply only in the player's own house. While visiting, the popup is
            // the only effect.
            if (Global.Get_IsMyHouse() == false)
                return;
            switch (type)
            {
                case ePushType.Max_Client:
                    // The key is looked up among coop buildings. An unknown key leaves everything
                    // unchanged.
                    BuildingData building = BuildingMgr.IsExist(m_iObj_Key, eDbType.Coop);
                    if (building != null)
                    {
                        // The friend's picture flag is registered before the balloon is shown. All
                        // balloons are hidden first, then the friend info and request state are
                        // set.
                        Global.m_FriendPictureURLMgr.Add(iFriendUKey, byPicture_Flag, 0);

                        building.Hide_BalloonUI_All();
                        building.Set_FriendInfo(iFriendUKey, strNick, 1);
                        building.Set_CoopState(eCoopState.Request);
                        building.Show_BalloonUI(eBUI_Type.Who_Req_Coop);
                    }
                    break;
                case ePushType.S_Mepa_Request:
                    // These are the same steps as Max_Client, but against Mepa buildings and the
                    // Mepa request balloon. Other alarm types get no building change.
                    BuildingData mbuilding = BuildingMgr.IsExist(m_iObj_Key, eDbType.Mepa);
                    if (mbuilding != null)
                    {
                        Global.m_FriendPictureURLMgr.Add(iFriendUKey, byPicture_Flag, 0);

                        mbuilding.Hide_BalloonUI_All();
                        mbuilding.Set_FriendInfo(iFriendUKey, strNick, 1);
                        mbuilding.Set_CoopState(eCoopState.Request);
                        mbuilding.Show_BalloonUI(eBUI_Type.Who_Req_Mepa);
                    }
                    break;
            }
        }
    }
}
