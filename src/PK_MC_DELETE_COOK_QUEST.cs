/*
 * Applies the answer to deleting a cook quest from a material trade slot. On success it sets the
 * remaining candy and refreshes that slot of the material trade UI. On a not-enough-candy answer
 * it shows a message and still syncs candy to the server's value. Any other result shows a failure
 * popup.
 */
using UnityEngine;

public class PK_MC_DELETE_COOK_QUEST : PACKET
{
    public byte byResult;
    public int m_CookQuestID;
    public byte m_SlotNumber;
    public int m_Remain_Candy;
    
    public PK_MC_DELETE_COOK_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out m_CookQuestID);
            GetData(out m_SlotNumber);
            GetData(out m_Remain_Candy);
        }
        Release_ANS();
    }
    public override void Process()
    {
		string str = this.GetType().ToString();
        Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult + "\n" +
               " m_CookQuestID :" + m_CookQuestID + "\n" +
               " m_SlotNumber :" + m_SlotNumber + "\n" +
               " m_Remain_Candy :" + m_Remain_Candy
        );

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
		{
			// The remaining candy comes from the server and replaces the local value; it is not
			// subtracted locally.
			Global.m_MyInfo.SetCandy(m_Remain_Candy);
            C_ui_materialTrade script = (C_ui_materialTrade)UiMain.Get(eUI.MaterialTrade_UI);
            script.Set_Material_Info(m_CookQuestID, m_SlotNumber);
			script.Refresh_UI(m_SlotNumber);
			script.Refresh_CheckBox(m_SlotNumber);
		}
        else if (byResult == (byte)eAnsCode.E_ANS_NOT_ENOUGH_CANDY)
        {
            MsgBox.Popup(70000005);
			// Candy is synced here too, so the local count matches the server even though the
			// deletion was refused.
			Global.m_MyInfo.SetCandy(m_Remain_Candy);
        }
        else
        {            
            MsgBox.Popup_FAIL(ptcl,byResult);
        }
    }
}
