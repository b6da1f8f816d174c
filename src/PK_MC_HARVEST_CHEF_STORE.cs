/// <summary>
/// Handles the answer to collecting a finished cook from a chef store slot. The constructor reads
/// the fields in the server's order, with the exp and new mepa totals before the harvest time and
/// slot. Process treats eFAIL_NOT_VALID_HARVEST as fatal and shows a popup whose callback quits the
/// application. On success it clears the harvested slot on the stored building, plays the gain
/// effects and sets the new totals. Other codes go to Popup_FAIL.
/// </summary>
public class PK_MC_HARVEST_CHEF_STORE : PACKET 
{
	public byte			byResult;
	public int			m_ChefBuild_Key;
	public BaseTileInfo m_BaseInfo;
	public int			m_Menu_ID;
	public byte			m_HarvestType;
	
	public int			m_TotalExp;
	public int			m_TotalNewMepa;

	public long			m_Harvest_Time;
	public byte			m_SlotNumber;
	
	public PK_MC_HARVEST_CHEF_STORE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		GetData(out m_ChefBuild_Key);
		GetData(out m_BaseInfo);
		GetData(out m_Menu_ID);
		GetData(out m_HarvestType);
		GetData(out m_TotalExp);
		GetData(out m_TotalNewMepa);
		GetData(out m_Harvest_Time);
		GetData(out m_SlotNumber);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		// Unlike the other answers, this log prints byResult as a raw number rather than as an
		// eAnsCode name.
		Util.Log("PK_MC_HARVEST_CHEF_STORE "
            + "\n byResult : " + byResult
            + "\n m_ChefBuild_Key : " + m_ChefBuild_Key 
            + "\n m_BaseInfo.m_Item_ID : " + m_BaseInfo.m_Item_ID
            + "\n m_Menu_ID : " + m_Menu_ID
            + "\n m_HarvestType : " + m_HarvestType
            + "\n m_TotalExp : " + m_TotalExp + ", GetExp : " + Global.m_MyInfo.GetExp()
            + "\n m_TotalNewMepa : " + m_TotalNewMepa + ", GetNewMepa : " + Global.m_MyInfo.Get_NewMepa()
            + "\n m_Harvest_Time : " + m_Harvest_Time
            + "\n m_SlotNumber : " + m_SlotNumber
            );
		
		if (byResult == (int)eAnsCode.eFAIL_NOT_VALID_HARVEST)
		{
			MsgBox.Popup(70000900, ePopupStyle.Close, _CallBack_Quit);     // 서버 오류! //  서버상의 데이터 처리에 문제가 발생하였습니다.게임을 다시 시작해 주시기 바랍니다.
			return;
		}
		
		if (byResult == (int)eAnsCode.eSUCCESS)
		{
			BuildingData bdData = BuildingMgr.IsExist(m_ChefBuild_Key, eDbType.CfStore);
			// If no chef store with this key exists, the branch does nothing, so exp and new mepa
			// are not updated either.
			if (bdData != null)
			{
				BuildingType_CfStore data = (BuildingType_CfStore)bdData.m_BuildingType;

				// The slot is reset with recipe 0 and time 0, while the state passed stays
				// _2_Producing.
				data.Set_Info_CfStore(m_BaseInfo.m_Item_ID, 0, 0, m_SlotNumber, eBS_ByServer._2_Producing);

                // 증가될 Exp 량
                int prevExp = Global.m_MyInfo.GetExp();
                // Read before SetExp below; for example, local 200 and total 260 give 60 for the
                // flying effect.
                int nextExp = m_TotalExp;
                int diffExp = nextExp - prevExp;

                // 증가될 NewMepa 량
                int prevNewMepa = Global.m_MyInfo.Get_NewMepa();
                int nextNewMepa = m_TotalNewMepa;
                int diffNewMepa = nextNewMepa - prevNewMepa;

                int UKey = bdData.GetUKey();
                eDbType db = bdData.GetDbType();
                UnityEngine.Vector3 vPos = bdData.GetPos();

                // Mepa Effect
                GetEffectMgr.Create_1(vPos, UKey, db, eGetEffectType.Red_MP);

                // Exp Effect
                GetEffectMgr.Create_1(vPos, UKey, db, eGetEffectType.Exp);

                // 증가량만큼 플라잉 이펙트를 보여준다.
                GetEffectMgr.Create_FlyingEffect_2(bdData.GetUKey(), eDbType.CfStore, diffExp, diffNewMepa);

                // Exp / NewMepa Set
                Global.m_MyInfo.SetExp(m_TotalExp);
                Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
			}
		}
		else
		{
			MsgBox.Popup_FAIL(ptcl, byResult );
			return;
		}
	}

	/// <summary>
	/// Quits regardless of the popup button, because _IsOk is ignored.
	/// </summary>
	private void _CallBack_Quit(bool _IsOk)
	{
		UnityEngine.Application.Quit();
	}
}
