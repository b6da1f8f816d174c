/// <summary>
/// Request that reports a cooking harvest on a store tile. The caller fills the object key, tile
/// info, menu ID and the chef and menu bytes. Send writes them after the user index taken from
/// Global.m_MyUserIndex at construction, and hands ptcl to NetworkCheckingMgr before Release_REQ.
/// </summary>
public class PK_CM_HARVEST_STORE_COOKING : PACKET
{
	public CUserIndex   cUserIdx;
	public int			iMePaObject_Key;
	public BaseTileInfo	cBaseInfo;
	public int			iMenu_ID;
	public byte			byHarvestType;
	public byte			byChefID;
	public byte			byMenuIndex;
	public byte			byMenuGrade;

	public PK_CM_HARVEST_STORE_COOKING()
	{
		ptcl		= (short)PROTOCOL.CM_HARVEST_STORE_COOKING;
		cUserIdx	= new CUserIndex();
		cUserIdx	= Global.m_MyUserIndex;
		cBaseInfo   = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref iMePaObject_Key);
		SetData(ref cBaseInfo);
		SetData(ref iMenu_ID);
		SetData(ref byHarvestType);
		SetData(ref byChefID);
		SetData(ref byMenuIndex);
		SetData(ref byMenuGrade);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
