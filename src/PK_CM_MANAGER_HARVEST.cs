/// <summary>
/// Reports coin and exp amounts for a manager harvest. The caller sets m_HarvestCoin and
/// m_HarvestExp, which Send writes after the player's own user index and prints in a framed log
/// block when Util.IsLoging is on.
/// </summary>
public class PK_CM_MANAGER_HARVEST : PACKET
{
	public CUserIndex m_UserIdx;
	public int m_HarvestCoin;
	public int m_HarvestExp;
	
	public PK_CM_MANAGER_HARVEST()
	{
		ptcl			= (short)PROTOCOL.CM_MANAGER_HARVEST;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_UserIdx);
		SetData(ref m_HarvestCoin);
		SetData(ref m_HarvestExp);
		
		if(Util.IsLoging)
		{
			Util.Log("******************************************");
			Util.Log("PK_CM_MANAGER_HARVEST");
			Util.Log("m_HarvestCoin:: " +			m_HarvestCoin);
			Util.Log("m_HarvestExp:: " +			m_HarvestExp);
			Util.Log("******************************************");
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
}
