/*
 * Handles the server's answer to buying a secret recipe. The constructor reads answer code, chef,
 * slot, recipe id, open count and candy total, in that order. On success, Process applies the
 * candy total and runs a quest check. A candy shortage resyncs candy and shows a popup, and any
 * other code shows a generic failure.
 */
using UnityEngine;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte		m_AnsCode
// byte		m_ChefID
// byte		m_SlotNumber
// int		iSecretCookID
// short	sSecretCookCount    // 오픈된 전체값
// int		iTotalCandy


public class PK_MC_BUY_SECRET_RECIPE : PACKET
{
    public byte m_AnsCode;
    public byte m_ChefID;
    public byte m_SlotNumber;
    public int iSecretCookID;
    /// <summary>
    /// The count the header calls the total opened. Process only logs it.
    /// </summary>
    public short sSecretCookCount;

    public int iTotalCandy;
    // AnsResult
    // 1  정상

    public PK_MC_BUY_SECRET_RECIPE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out m_ChefID);
        GetData(out m_SlotNumber);
        GetData(out iSecretCookID);
        GetData(out sSecretCookCount);
        GetData(out iTotalCandy);
        #region ### DEBUG ###
        Release_ANS();
        #endregion
    }

    public override void Process()
    {
        UiMain.Show_Loading(false);
        #region ### DEBUG ###
        if (Util.IsLoging)
        {
            string strName = this.GetType().ToString();
            Util.Log(strName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
                        "\n m_ChefID : " + m_ChefID +
                        "\n SlotNum : " + m_SlotNumber +
                        "\n MenuID : " + iSecretCookID +
                        "\n Count :" + sSecretCookCount +
                        "\n SetCandy : " + iTotalCandy);
        }
        #endregion

        if (m_AnsCode == (int)eAnsCode.eSUCCESS)
        {
            // Success applies only the candy total and the quest check. Chef, slot, recipe id and
            // count are logged but not stored here.
            Global.m_MyInfo.SetCandy(iTotalCandy);

            QuestMgr.Checking_Secret_Recipe();
        }

        else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            Global.m_MyInfo.SetCandy(iTotalCandy);
            #region ### DEBUG ###
            if (Util.IsLoging)
            {
                Util.Log("SetGold : " + iTotalCandy);
            }
            #endregion

            // The argument passed here is 1, while the other purchase handlers pass 0.
            MsgBox.Popup_NotEnough_Candy(1);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
        // Runs after every branch, so the indicator is hidden whichever answer arrived.
        UiMain.Show_Loading(false);
    }
}
