/*
 * Handles the answer to a reset request for one inventory type. On Success, that whole inventory
 * is cleared through InventoryMgr.AllClear; otherwise the failure popup shows the result code.
 */
using UnityEngine;

public class PK_MC_RESETNEW_INVEN : PACKET
{
	public byte byResult;
	public byte byInvenType;

	public PK_MC_RESETNEW_INVEN(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		base.GetData(out this.byResult);
		base.GetData(out this.byInvenType);
		base.Release_ANS();
	}

	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		if (Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() byResult: " + (eAnsCode)this.byResult + "\n byInvenType:" + this.byInvenType);
		}


		if (this.byResult == (byte)eAnsCode.Success)
		{
			// Only the inventory named by byInvenType is cleared, and other types are left as they
			// are.
			InventoryMgr.AllClear(this.byInvenType);

		}
		else
		{
			//실패메시지출력
			MsgBox.Popup_FAIL(ptcl, this.byResult);
		}
	}
}
