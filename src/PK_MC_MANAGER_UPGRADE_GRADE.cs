/// <summary>
/// Applies the answer to upgrading the manager grade. Only the answer code and the next upgrade ID
/// are read from the packet. Process hides loading and passes ptcl to NetworkCheckingMgr before
/// checking the result. Success stores the new manager ID, and any failure goes to Popup_FAIL.
/// </summary>
public class PK_MC_MANAGER_UPGRADE_GRADE : PACKET
{
    byte m_AnsCode;

    int m_iNextUpgradeID;
    int m_PowderPoint_Max;

    public PK_MC_MANAGER_UPGRADE_GRADE(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);
        GetData(out m_iNextUpgradeID);


        Release_ANS();
    }

    public override void Process()
    {
        UiMain.Show_Loading(false);
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode);
        }

        if (m_AnsCode == (int)eAnsCode.eSUCCESS)
        {
            Global.m_MyManagerInfo.SetManager_ID(m_iNextUpgradeID);

            m_PowderPoint_Max = Global.m_MyInfo.GetPowderPoint_Max();

            Global.m_MyInfo.SetPowderPoint_Max(m_PowderPoint_Max);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
