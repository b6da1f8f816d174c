/// <summary>
/// Handles the answer to finishing a chef store cook early. The constructor reads the select number
/// before the slot number, the reverse of the cook-start answer, so that order must stay as the
/// server writes it. Any non-success result goes to Popup_FAIL and returns. On success, Process
/// hands the item ID, slot, selection, menu and harvest time to ChefStoreMgr.Receive_Fast_Finish
/// and then sets the candy total.
/// </summary>
public class PK_MC_FAST_HARVEST_CHEF_STORE : PACKET 
{
	public byte byResult;
	public int m_ChefBuild_Key;
	public BaseTileInfo m_cBaseInfo;
	public int m_Menu_ID;    // 수확할 요리 ID
	public byte m_SelectNumber;
	public byte m_SlotNumber;
	public long m_HarvestTime;
	public int m_TotalCandy;
	
	public PK_MC_FAST_HARVEST_CHEF_STORE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		GetData(out m_ChefBuild_Key);
		GetData(out m_cBaseInfo);
		GetData(out m_Menu_ID);
		GetData(out m_SelectNumber);
		GetData(out m_SlotNumber);
		GetData(out m_HarvestTime);
		GetData(out m_TotalCandy);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		Util.Log("PK_MC_FAST_HARVEST_CHEF_STORE"
		         +"\n byResult : " + (eAnsCode)byResult 
		         +"\n m_ChefBuild_Key : " + m_ChefBuild_Key 
		         +"\n m_cBaseInfo : " + m_cBaseInfo 
		         +"\n m_Menu_ID : " + m_Menu_ID 
		         +"\n m_SelectNumber : " + m_SelectNumber 
		         +"\n m_SlotNumber : " + m_SlotNumber
		         +"\n m_HarvestTime : " + m_HarvestTime 
		         +"\n m_TotalCandy : " + m_TotalCandy);
		
		if (byResult != (int)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(ptcl, byResult);
			return;
		}
		
		if (byResult == (byte)eAnsCode.eSUCCESS)
		{
			ChefStoreMgr.Receive_Fast_Finish(m_cBaseInfo.m_Item_ID, m_SlotNumber, m_SelectNumber
			                                 , m_Menu_ID, m_HarvestTime);
			
			Global.m_MyInfo.SetCandy(m_TotalCandy);
		}
	}
}
