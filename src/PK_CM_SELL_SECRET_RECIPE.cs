/// <summary>
/// Sends an item ID, a chef ID and a slot number after the local user index. The constructor zeroes
/// all three, so any field left unset goes out as zero.
/// </summary>
public class PK_CM_SELL_SECRET_RECIPE : PACKET
{
	public CUserIndex cUserIdx;

	public int iItemID;

	public byte byChefID;

	public byte bySlotNumber;

	public PK_CM_SELL_SECRET_RECIPE()
	{
		ptcl = 108;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		iItemID = 0;
		byChefID = 0;
		bySlotNumber = 0;
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref iItemID);
		SetData(ref byChefID);
		SetData(ref bySlotNumber);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
