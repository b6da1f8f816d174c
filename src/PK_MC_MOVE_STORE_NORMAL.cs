/*
 * Applies the server's answer to moving, and possibly rescaling, a normal or exterior building.
 * Unlike the other move answers, it finds the building's type from the item attribute table rather
 * than fixing it. Process reports the receive, hides loading and shows a failure popup on a code
 * other than 1. On success the building has quests credited and is moved on the grid, with its
 * waypoint entry taken out during the move.
 */
using UnityEngine;

public class PK_MC_MOVE_STORE_NORMAL : PACKET
{
    public byte m_AnsCode = 0;
    public int m_UKey = 0;
    BaseTileInfo m_TileInfo;

    public byte byScaleFlag = 0;
    public byte byScaleValue = 0;
    public byte byScale_BuyType = 0;
    public short sScale_BuyValue = 0;
    public int iTotalCoin = 0;
    public int iTotalCandy = 0;

    public PK_MC_MOVE_STORE_NORMAL(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out m_UKey);
        GetData(out m_TileInfo);

        GetData(out byScaleFlag);
        GetData(out byScaleValue);
        GetData(out byScale_BuyType);
        GetData(out sScale_BuyValue);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        Release_ANS();
    }

	public override void Process()
	{
        // Both calls come before the answer check, so they also run for failed answers.
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        UiMain.Show_Loading(false);

        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode
                + "\n byScaleFlag : " + byScaleFlag
                + "\n byScaleValue : " + byScaleValue
                + "\n byScale_BuyType : " + byScale_BuyType
                + "\n sScale_BuyValue : " + sScale_BuyValue
                + "\n i64TotalCoin : " + iTotalCoin
                + "\n i64TotalCandy : " + iTotalCandy
            );
        }

        if (m_AnsCode != 1)
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
            return;
        }

        //전에 있던 데이타를 삭제
        int iItem_ID = m_TileInfo.m_Item_ID;
        byte byDir = m_TileInfo.m_byDir;
        short iPosX = m_TileInfo.m_sPosX;
        short iPosY = m_TileInfo.m_sPosY;
        Point cNext_Idx = new Point(iPosX, iPosY);
        
        // The lookup type comes from the item's attribute row, not from the packet. For example,
        // an item with DB_Type Normal and Layer_Type Exterior is looked up under eDbType.Exterior,
        // while any other pairing uses DB_Type as it is.
        D_item_i_attribute._Data attribute = csvLoader.m_item_i_attribute.GetData(iItem_ID);
        eSocialType socialtype = (eSocialType)attribute.Social_Type;
        eLayerType layertype = (eLayerType)attribute.Layer_Type;
        eDbType kind = (eDbType)attribute.DB_Type;

        if (kind == eDbType.Normal && layertype == eLayerType.Exterior)
        { 
            kind = eDbType.Exterior;
        }


        BuildingData normal_1 = BuildingMgr.IsExist(m_UKey, kind);
        if(normal_1 != null)
        {
            //2012-04-26 추가
            if (normal_1.CheckIsMove(ref cNext_Idx) == true)
            {
                if (byScaleFlag == 1)
                {
                    QuestMgr.Object_Move_QuestComplete(iItem_ID);
                    QuestMgr.Object_Scale_QuestComplete(iItem_ID);                    
                }
                else
                {
                    QuestMgr.Object_Move_QuestComplete(iItem_ID);
                }
            }
            else
            {
                if (byScaleFlag == 1)
                {
                    QuestMgr.Object_Scale_QuestComplete(iItem_ID);
                }
            }


            // Way buildings are removed from WayPtMgr before their direction and position change
            // and added back after Fill, so WayPtMgr never holds the building while it is being
            // moved.
            if (BuildingMgr.IsWayBuilding(normal_1) == true)
                WayPtMgr.Remove(normal_1);

            // Empty works on the old direction and position, and Fill below works on the new ones.
            TileMgr.Empty(normal_1);

            //방향
            normal_1.SetDir(byDir);
            //움직인  좌표
            normal_1.SetIndex(ref cNext_Idx);

            // The coin and candy totals apply only when the scale flag is 1.
            if (byScaleFlag == 1)
            {
                //스케일단계 설정
                normal_1.SetScaleStep(byScaleValue);
                Global.m_MyInfo.SetCoin(iTotalCoin);
                Global.m_MyInfo.SetCandy(iTotalCandy);
            }

            //2012-04-26 추가 옮겨서 퀘스트 체크
            bool bOldIsOnTheFloor = normal_1.m_IsOnTheFloor;
            normal_1.m_IsOnTheFloor = TileMgr.IsOn_TheFloor(normal_1);
            if (bOldIsOnTheFloor != normal_1.m_IsOnTheFloor)
            {
                QuestMgr.Checking_Object_Move(normal_1.m_IsOnTheFloor, iItem_ID);                
            }


            TileMgr.Fill(normal_1);

            if (BuildingMgr.IsWayBuilding(normal_1) == true)
                WayPtMgr.Add(normal_1);

        }
	}//end of func 
} //end of class 
