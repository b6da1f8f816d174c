/*
 * Applies the server's answer to moving a floor piece. After the receive is reported and loading
 * is hidden, an answer code other than 1 shows a failure popup. On success, the move quest is
 * credited for the item ID. The floor building with that key, if found, is taken off the grid,
 * given its new direction and position, and put back.
 */
using UnityEngine;

public class PK_MC_MOVE_STORE_FLOOR : PACKET
{
    public byte m_AnsCode = 0;
    public int m_UKey = 0;
    BaseTileInfo m_TileInfo;

    public PK_MC_MOVE_STORE_FLOOR(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out m_UKey);
        GetData(out m_TileInfo);
        Release_ANS();
    }

	public override void Process()
	{
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        UiMain.Show_Loading(false);

        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ",UKey : " + m_UKey);
        }

        if (m_AnsCode != 1)
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
            return;
        }

        // The quest is credited before the lookup, so it counts even when no floor building has
        // this key; this answer carries no scale fields.
        QuestMgr.Object_Move_QuestComplete(m_TileInfo.m_Item_ID);

        //전에 있던 데이타를 삭제
        int iItem_ID = m_TileInfo.m_Item_ID;
        byte byDir = m_TileInfo.m_byDir;
        short iPosX = m_TileInfo.m_sPosX;
        short iPosY = m_TileInfo.m_sPosY;

        Point cNext_Idx = new Point(iPosX, iPosY);
        BuildingData cbuilding = BuildingMgr.IsExist(m_UKey, eDbType.Floor);
        if (cbuilding != null)
        {
            TileMgr.Empty(cbuilding);

            //방향
            cbuilding.SetDir(byDir);
            //움직인  좌표
            cbuilding.SetIndex(ref cNext_Idx);

            // A floor piece is always marked as not on the floor instead of being tested with
            // TileMgr.IsOn_TheFloor.
            cbuilding.m_IsOnTheFloor = false;
            TileMgr.Fill(cbuilding); 
        }
    }//end of func 
} //end of class 
