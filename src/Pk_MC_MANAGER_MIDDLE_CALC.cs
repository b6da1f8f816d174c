/*
 * Handles the manager's interim settlement reply. Success stores the returned end time, coin and
 * exp sums in Global.m_MyManagerInfo and refreshes the under-button manager UI if it is showing.
 * eFAIL_INVALID_TIME sends a new PK_CM_MANAGER_MIDDLE_CALC request with fixed values, and any
 * other code shows a formatted error popup.
 */
using UnityEngine;

public class PK_MC_MANAGER_MIDDLE_CALC : PACKET
{
	public byte m_byResult;   //!< (성공 여부{0:실패, 1:성공})
	public long timeManagerMiddleTime;		//!< user의 매니저 이용 종료 시간
	public int iMiddleSumCoin;				//!< user의 매니저 획득 코인
	public int iMiddleSumExp;				//!< user의 매니저 획득 경험치
    public int m_Ptcl;

    public PK_MC_MANAGER_MIDDLE_CALC(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_byResult);
		GetData(out timeManagerMiddleTime);
		GetData(out iMiddleSumCoin);
		GetData(out iMiddleSumExp);
        // The protocol id is copied while the packet is open so that the error branch can show it
        // together with the result code.
        m_Ptcl = data.ptcl;
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging == true)
		{
			string str = this.GetType().ToString();
			Util.Log(str + " : " + (eAnsCode)m_byResult);
		}

        if( m_byResult == (byte)eAnsCode.eFAIL_INVALID_TIME )
        {
            PK_CM_MANAGER_MIDDLE_CALC item = new PK_CM_MANAGER_MIDDLE_CALC();
		    item.iMiddleSumCoin = 1;
		    item.iMiddleSumExp = 0;
		    item.timeManagerMiddleTime = 1;
		    item.Send();
            item = null;
        }  		
		else if(m_byResult == (byte)eAnsCode.eSUCCESS )
		{
			if(Util.IsLoging == true)
            {
                Util.Log("timeManagerMiddleTime:: " + timeManagerMiddleTime);
                Util.Log("iMiddleSumCoin:: " + iMiddleSumCoin);
                Util.Log("iMiddleSumExp:: " + iMiddleSumExp);
            }
			Global.m_MyManagerInfo.SettimeManagerMiddleTime(timeManagerMiddleTime);
			Global.m_MyManagerInfo.SetMiddleSumCoin(iMiddleSumCoin);
			Global.m_MyManagerInfo.SetMiddleSumExp(iMiddleSumExp);

            C_ui_underBtMgr ui = (C_ui_underBtMgr)UiMain.Get(eUI.UnderBtMgr);
            // The refresh is skipped when the UI is absent or hidden; the stored values are
            // already updated either way.
            if (ui != null && ui.IsShowing == true)
            {
                ui.UpdateObtain();
            }
		}
        else
        {
            string str = csvLoader.m_string_common.GetName(70000010);
            // The format string receives the protocol id and the result byte as its first and
            // second arguments.
            string s = string.Format(str, m_Ptcl, m_byResult);
            MsgBox.Popup(s);

        }
	}
}
