/*
 * Applies the answer to selling a cook quest from a material trade slot. On success it shows a
 * message and writes the one remaining balance named by the reward type. It then maps the two item
 * IDs to local material indexes, passes their totals to MyMaterialMgr and refreshes that slot of
 * the material trade UI. Two specific failures show their own messages, and any other failure
 * shows the generic popup.
 */
using UnityEngine;

public class PK_MC_SELL_COOK_QUEST : PACKET
{
    public byte byResult;
    public int m_CookQuestID;
    public byte m_SlotNumber;
    public int m_UseID1;
    public short m_Total1;
    public int m_UseID2;
    public short m_Total2;
    public byte m_RewardType;
    public int m_Remain_Coin;
    public int m_Remain_Candy;
    public int m_Remain_Heart;
    public int m_Remain_Powder;
    public int m_Item;
    public int m_Remain_Rose;

    public PK_MC_SELL_COOK_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            // The fourteen values are read in sequence, so this order must match the answer
            // layout. m_Total1 and m_Total2 are shorts.
            GetData(out byResult);
            GetData(out m_CookQuestID);
            GetData(out m_SlotNumber);
            GetData(out m_UseID1);
            GetData(out m_Total1);
            GetData(out m_UseID2);
            GetData(out m_Total2);
            GetData(out m_RewardType);
            GetData(out m_Remain_Coin);
            GetData(out m_Remain_Candy);
            GetData(out m_Remain_Heart);
            GetData(out m_Remain_Powder);
            GetData(out m_Item);
            GetData(out m_Remain_Rose);
        }
        Release_ANS();
    }
    
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
			string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult + "\n" +
            " m_CookQuestID :" + m_CookQuestID + "\n" +
            " m_SlotNumber :" + m_SlotNumber + "\n" +
            " m_UseID1 :" + m_UseID1 + "\n" +
            " m_Total1 :" + m_Total1 + "\n" +
            " m_UseID2 :" + m_UseID2 + "\n" +
            " m_Total2 :" + m_Total2 + "\n" +
            " m_RewardType :" + m_RewardType + "\n" +
            " m_Remain_Coin :" + m_Remain_Coin + "\n" +
            " m_Remain_Candy :" + m_Remain_Candy + "\n" +
            " m_Remain_Heart :" + m_Remain_Heart + "\n" +
            " m_Remain_Powder :" + m_Remain_Powder + "\n" +
            " m_Item :" + m_Item + "\n" +
            " m_Remain_Rose :" + m_Remain_Rose);
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            MsgBox.Popup(csvLoader.m_string_common.GetName(70000874));

            // Only the balance matching the reward type is written, even though every remaining
            // balance is read. Orb and unlisted types change no balance.
            switch (m_RewardType)
            {
                case (byte)eRewardType.Gold:
                    Global.m_MyInfo.SetCoin(m_Remain_Coin);
                    break;
                case (byte)eRewardType.Candy:
                    Global.m_MyInfo.SetCandy(m_Remain_Candy);
                    break;
                case (byte)eRewardType.HeartPoint:
                    Global.m_MyInfo.SetHeartPoint(m_Remain_Heart);
                    break;
                case (byte)eRewardType.PowderPint:
                    Global.m_MyInfo.SetPowderPoint(m_Remain_Powder);
                    break;
                case (byte)eRewardType.Orb:
                    break;
                case (byte)eRewardType.Rose:
                    // The rose total is assigned to mRoseCount directly, and mMyRoseCount is not
                    // touched.
                    Global.m_MyInfo.mRoseCount = (int)m_Remain_Rose;
                    break;
            }
            // Each server item ID becomes a local index. A difference of 0 to 99 from
            // Recipe_Material_ID is used as the material index. A difference of 1000 or more is
            // rebased on Recipe_Tool_ID plus 100, so Recipe_Tool_ID + 3 becomes 103. Any other
            // difference is kept as it is.
            int useID1 = m_UseID1 - CDefine.Recipe_Material_ID;
            if(useID1 >=0 && useID1 <= 99)
            {
                useID1 = m_UseID1 - CDefine.Recipe_Material_ID;
            }
            if(useID1 >= 1000)
            {
                useID1 = m_UseID1 - CDefine.Recipe_Tool_ID + 100;
            }
            // The second item ID is mapped by the same rules as the first.
            int useID2 = m_UseID2 - CDefine.Recipe_Material_ID;
            if (useID2 >= 0 && useID2 <= 99)
            {
                useID2 = m_UseID2 - CDefine.Recipe_Material_ID;
            }
            if (useID2 >= 1000)
            {
                useID2 = m_UseID2 - CDefine.Recipe_Tool_ID + 100;
            }

            // Fill receives each mapped index together with the server's total for that item.
            MyMaterialMgr.Fill(useID1, m_Total1);
            MyMaterialMgr.Fill(useID2, m_Total2);
            // Set_Material_Info loads the slot from the answer's cook quest ID before the two
            // refresh calls on the same slot.
            C_ui_materialTrade script = (C_ui_materialTrade)UiMain.Get(eUI.MaterialTrade_UI);
            script.Set_Material_Info(m_CookQuestID, m_SlotNumber);
            script.Refresh_UI(m_SlotNumber);
            script.Refresh_CheckBox(m_SlotNumber);
        }
        else if (byResult == (byte)eAnsCode.E_ANS_SELL_NOT_TRADE_STATE)
        {
            MsgBox.Popup(70000848);
        }
        else if(byResult == (byte)eAnsCode.E_ANS_SELL_NOT_ENOUGH_MATERIAL)
        {
            MsgBox.Popup(70000847);
        }
        else
        {            
            // Results other than success and the two named refusals get the generic popup with the
            // protocol ID.
            MsgBox.Popup_FAIL(ptcl,byResult);
        }
    }
}
