/*
 * Applies the server's answer to moving, and possibly rescaling, a coop building. The constructor
 * reads the answer code, building key, new tile info, scale fields and the player's new coin and
 * candy totals. On success, the coop building with that key has quests credited, is taken off the
 * tile grid, gets its new direction, position and scale step, has its floor state rechecked and is
 * placed back.
 */
using UnityEngine;

public class PK_MC_MOVE_STORE_COOP : PACKET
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


    public PK_MC_MOVE_STORE_COOP(ref PACKET data)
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
        // The receive is reported and loading is hidden before the answer check, so both happen
        // for failed answers as well.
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

		int iItem_ID = m_TileInfo.m_Item_ID;
		byte byDir   = m_TileInfo.m_byDir;
		short iPosX  = m_TileInfo.m_sPosX;
		short iPosY  = m_TileInfo.m_sPosY;
		Point cNext_Idx = new Point(iPosX, iPosY);

        // Every step below sits inside the null check, so an unknown key changes nothing,
        // including coin and candy.
        BuildingData dynamic_coop_1 = BuildingMgr.IsExist(m_UKey, eDbType.Coop);
        if (dynamic_coop_1 != null)
        {
            //2012-04-26 추가
            if (dynamic_coop_1.CheckIsMove(ref cNext_Idx) == true)
            {
                if (byScaleFlag == 1)
                {
                    QuestMgr.Object_Scale_QuestComplete(iItem_ID);
                }
                QuestMgr.Object_Move_QuestComplete(iItem_ID);
            }
            else
            {
                if (byScaleFlag == 1)
                {
                    QuestMgr.Object_Scale_QuestComplete(iItem_ID);
                }
                
            }


            // Empty is called with the old direction and position and Fill with the new ones;
            // swapping them around the setters changes which tiles each call sees.
            TileMgr.Empty(dynamic_coop_1);

            //방향
            dynamic_coop_1.SetDir(byDir);
            //움직인  좌표
            dynamic_coop_1.SetIndex(ref cNext_Idx);

            if (byScaleFlag == 1)
            {
                //스케일단계 설정
                dynamic_coop_1.SetScaleStep(byScaleValue);
                // The coin and candy totals replace the player's values only when the scale flag
                // is 1.
                Global.m_MyInfo.SetCoin(iTotalCoin);
                Global.m_MyInfo.SetCandy(iTotalCandy);
            }

            //2012-04-26 추가 옮겨서 퀘스트 체크
            bool bOldIsOnTheFloor = dynamic_coop_1.m_IsOnTheFloor;
            dynamic_coop_1.m_IsOnTheFloor = TileMgr.IsOn_TheFloor(dynamic_coop_1);
            if (bOldIsOnTheFloor != dynamic_coop_1.m_IsOnTheFloor)
            {
                QuestMgr.Checking_Object_Move(dynamic_coop_1.m_IsOnTheFloor, iItem_ID);
            }

            TileMgr.Fill(dynamic_coop_1);
        }


	}//end of func 
} //end of class 
