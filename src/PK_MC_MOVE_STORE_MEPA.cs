/*
 * Applies the server's answer to moving, and possibly rescaling, a Mepa building. The constructor
 * reads the answer code, building key, target tile info, scale fields and the new coin and candy
 * totals. Process reports the receive, hides loading and stops with a failure popup on a code
 * other than 1. Otherwise the Mepa building with that key has quests credited and is moved on the
 * tile grid, with scale and currency applied when bought.
 */
using UnityEngine;

public class PK_MC_MOVE_STORE_MEPA : PACKET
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

    public PK_MC_MOVE_STORE_MEPA(ref PACKET data)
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
        // Both calls come before the answer check, so a failed answer still reports the receive
        // and clears loading.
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

        // An unknown key skips every step below, so neither quests nor coin and candy change.
        BuildingData cbuilding = BuildingMgr.IsExist(m_UKey, eDbType.Mepa);
        if(cbuilding != null)
        {
            //2012-04-26 추가
            if (cbuilding.CheckIsMove(ref cNext_Idx) == true)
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

            // Empty runs at the old direction and position and Fill at the new ones; this order
            // keeps each call working on the footprint it is meant for.
            TileMgr.Empty(cbuilding);

            //방향
            cbuilding.SetDir(byDir);
            //움직인  좌표
            cbuilding.SetIndex(ref cNext_Idx);

            // Coin and candy are overwritten only when a scale was bought; a plain move leaves the
            // player's totals alone.
            if (byScaleFlag == 1)
            {
                //스케일단계 설정
                cbuilding.SetScaleStep(byScaleValue);
                Global.m_MyInfo.SetCoin(iTotalCoin);
                Global.m_MyInfo.SetCandy(iTotalCandy);
            }

            //2012-04-26 추가 옮겨서 퀘스트 체크
            bool bOldIsOnTheFloor = cbuilding.m_IsOnTheFloor;
            cbuilding.m_IsOnTheFloor = TileMgr.IsOn_TheFloor(cbuilding);
            if (bOldIsOnTheFloor != cbuilding.m_IsOnTheFloor)
            {
                QuestMgr.Checking_Object_Move(cbuilding.m_IsOnTheFloor, iItem_ID);
            }

            TileMgr.Fill(cbuilding);
        }


	}//end of func 
} //end of class 
