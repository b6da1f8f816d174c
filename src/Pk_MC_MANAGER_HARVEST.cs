/*
 * Applies the result of a manager harvest. eFAIL_CHECKTIME shows a popup that quits the app on
 * close, and other failures show the generic failure popup. On success, the manager's middle time
 * and sums are zeroed, the harvest time is stored, and the new coin and exp totals are written to
 * the player.
 */
using UnityEngine;

public class PK_MC_MANAGER_HARVEST : PACKET 
{
    public byte m_AnsCode;
	public long m_timeHarvestTime;			//!< 시체의 최종 수확 시간
    public int m_iTotalCoin;        //!< User의 총 코인
    public int m_iTotalExp;			//!< User의 총 경험치
	
    public PK_MC_MANAGER_HARVEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
		GetData(out m_timeHarvestTime);
		GetData(out m_iTotalCoin);
		GetData(out m_iTotalExp);
        Release_ANS();
    }

    public override void Process()
    {
		if( Util.IsLoging == true )
		{
			string str = this.GetType().ToString();
            Util.Log(str + " ::: " + (eAnsCode)m_AnsCode);
        }
        
		if(m_AnsCode == (byte)eAnsCode.eFAIL_CHECKTIME)
        {	
            MsgBox.Popup(70000900,ePopupStyle.Close,_CallBack_Quit);
            return;
        }
		else if(m_AnsCode != (byte)eAnsCode.eSUCCESS )
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
            return;
        }

        if(Util.IsLoging == true)
        {
            Util.Log("m_timeHarvestTime:: " + m_timeHarvestTime);
            Util.Log("m_i64TotalCoin:: " + m_iTotalCoin);
            Util.Log("m_i64TotalExp:: " + m_iTotalExp);
        }
		Global.m_MyManagerInfo.SettimeManagerMiddleTime(0);
		Global.m_MyManagerInfo.SettimeManagerHarvestTime(m_timeHarvestTime);
		Global.m_MyManagerInfo.SetMiddleSumCoin(0);
		Global.m_MyManagerInfo.SetMiddleSumExp(0);


		// When both totals are zero, the effect and quest checks are skipped, but coin and exp are
		// still set to zero below.
		if(m_iTotalCoin==0&&m_iTotalExp==0)
		{
		}
		else
		{	
			// Gains are the server totals minus the current values, read before SetCoin and SetExp
			// run; with 1200 coins held and a total of 1500, the effect shows 300.
			int itcoin = (int)(m_iTotalCoin - Global.m_MyInfo.GetCoin());
			int itexp = (int)(m_iTotalExp - Global.m_MyInfo.GetExp());

			GetEffectMgr.Create_FlyingEffect_2(0, eDbType.Manager, itcoin, itexp, 0,0,0,0,0);
			QuestMgr.Checking_Ceylon_Harvest();
			GuestMgr.CheckingComplete();
		}

		Global.m_MyInfo.SetExp(m_iTotalExp);
		Global.m_MyInfo.SetCoin(m_iTotalCoin);
    }

	void _CallBack_Quit(bool _IsOk)
	{
		Application.Quit();
	}
}
