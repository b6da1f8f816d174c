/*
 * Applies the server's answer to moving, and possibly rescaling, a chef store building. Process
 * hides loading and always logs, whatever Util.IsLoging says, and shows a failure popup for a
 * result other than 1. On success it credits quests, lifts the building off the tile grid, applies
 * direction, position and scale, rechecks its floor state and puts it back.
 */
using UnityEngine;

//다이나믹을 지우고 움직일때마다 불러줌 
public class PK_MC_MOVE_CHEF_STORE : PACKET
{
    public byte byResult = 0;
    public int m_ChefBuild_Key = 0;
    public BaseTileInfo cBaseInfo;

    public byte byScaleFlag = 0;
    public byte byScaleValue = 0;
    public byte byScale_BuyType = 0;
    public short sScale_BuyValue = 0;
    public int iTotalCoin = 0;
    public int iTotalCandy = 0;

    public PK_MC_MOVE_CHEF_STORE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out m_ChefBuild_Key);
        GetData(out cBaseInfo);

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
        // Loading is hidden before the result check, so failed answers release it too.
        UiMain.Show_Loading(false);

        string str = this.GetType().ToString();
        Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
            + "\n m_ChefBuild_Key : " + m_ChefBuild_Key

            + "\n byScaleFlag : " + byScaleFlag
            + "\n byScaleValue : " + byScaleValue
            + "\n byScale_BuyType : " + byScale_BuyType
            + "\n sScale_BuyValue : " + sScale_BuyValue
            + "\n i64TotalCoin : " + iTotalCoin
            + "\n i64TotalCandy : " + iTotalCandy
        );

        if (byResult != 1)
        {
            MsgBox.Popup_FAIL(ptcl, byResult);
            return;
        }

        //전에 있던 데이타를 삭제
        int iItem_ID = cBaseInfo.m_Item_ID;
        byte byDir = cBaseInfo.m_byDir;
        short iPosX = cBaseInfo.m_sPosX;
        short iPosY = cBaseInfo.m_sPosY;
        Point cNext_Idx = new Point(iPosX, iPosY);
        // CheckIsMove runs before SetIndex, so it compares the received position with the
        // building's current one. The move quest is credited only when that check passes, while a
        // bought scale is credited either way.
        BuildingData cBuilding = BuildingMgr.IsExist(m_ChefBuild_Key, eDbType.CfStore);
        if(cBuilding != null)
        {
            //2012-04-26 추가
            if (cBuilding.CheckIsMove(ref cNext_Idx) == true)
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
        }
        if (cBuilding == null)
            return;
        // The order matters: Empty sees the building at its old direction and position, and Fill
        // at its new ones.
        TileMgr.Empty(cBuilding);

        //방향
        cBuilding.SetDir(byDir);
        //움직인  좌표
        cBuilding.SetIndex(ref cNext_Idx);

        if (byScaleFlag == 1)
        {
            //스케일단계 설정
            cBuilding.SetScaleStep(byScaleValue);
            // Coin and candy totals are applied only when the scale flag is 1, so a plain move
            // leaves them untouched.
            Global.m_MyInfo.SetCoin(iTotalCoin);
            Global.m_MyInfo.SetCandy(iTotalCandy);
        }
         
        //2012-04-26 추가 옮겨서 퀘스트 체크
        bool bOldIsOnTheFloor = cBuilding.m_IsOnTheFloor;
        cBuilding.m_IsOnTheFloor = TileMgr.IsOn_TheFloor(cBuilding);
        if (bOldIsOnTheFloor != cBuilding.m_IsOnTheFloor)
        {
            QuestMgr.Checking_Object_Move(cBuilding.m_IsOnTheFloor, iItem_ID);            
        }
        TileMgr.Fill(cBuilding);        
    }
}//end of class PK_MC_MOVE_CHEF_STORE : PACKET
