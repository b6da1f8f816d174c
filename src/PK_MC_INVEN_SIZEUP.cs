/*
 * Handles the server's answer to an inventory size increase. The constructor reads the result, the
 * inventory type, the new open slot count and the candy total. On Success, Process stores the open
 * count, rewrites every entry keyed -2, adds one -2 entry while the stored count differs from the
 * maximum, sorts the inventory and updates candy. Any other result, including Lack_Candy, shows
 * the failure popup with the result code.
 */
using System;
using UnityEngine;

public class PK_MC_INVEN_SIZEUP : PACKET
{
	public byte byResult;
	public byte byInvenType;
	public byte byOpenInvenCount;

	public int iTotalCandy;

	/// <summary>
	/// Values are read in declaration order between Initialize_ANS and Release_ANS, so each read
	/// must follow the answer's field order.
	/// </summary>
	public PK_MC_INVEN_SIZEUP(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		base.GetData(out this.byResult);
		base.GetData(out this.byInvenType);
		base.GetData(out this.byOpenInvenCount);
		base.GetData(out this.iTotalCandy);
		base.Release_ANS();
	}

	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		if (Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() byResult: " + (eAnsCode)this.byResult + "\n byInvenType:" + this.byInvenType + "\n byOpenInvenCount:" + this.byOpenInvenCount + "\n iTotalCandy:" + this.iTotalCandy);
		}

		if (this.byResult == (byte)eAnsCode.Success)
		{
			InventoryMgr.SetOpenCount(this.byInvenType, this.byOpenInvenCount);

			int iMaxCount = InventoryMgr.MaxCount(this.byInvenType);
			// Every slot up to MaxCount is scanned, and each entry whose key is -2 is overwritten
			// with key -1 and the other values passed here.
			for (int i = 0; i < iMaxCount; ++i)
			{
				InventoryItem invenItem = InventoryMgr.GetData(this.byInvenType, i);
				if (invenItem.m_iInvenKey == -2)
				{
					InventoryMgr.SetData(this.byInvenType, i, -1, -1, 10L, 0);
				}
			}

			// A single -2 entry is appended only when GetMaxCount and GetDataCount disagree after
			// the rewrite above.
			if (InventoryMgr.GetMaxCount(this.byInvenType) != InventoryMgr.GetDataCount(this.byInvenType))
			{
				InventoryMgr.AddData(this.byInvenType, -2, -2, 0L, 0, 0, 0);
			}

			InventoryMgr.Sort((eInvenType)this.byInvenType);

			Global.m_MyInfo.SetCandy(this.iTotalCandy);

			// The inventory window is redrawn only while it is showing; the candy total is set
			// whether or not it is.
			if(UiMain.Get_IsShowing(eUI.Inven_UI) == true)
				UiMain.InvenSetting();

			Global.m_MyInfo.SetCandy(this.iTotalCandy);

		}
		else if (this.byResult == (byte)eAnsCode.Lack_Candy)
		{
			//돈이 없구나!
			MsgBox.Popup_FAIL(ptcl, this.byResult);
		}
		else
		{
			//실패메시지출력
			MsgBox.Popup_FAIL(ptcl, this.byResult);
		}
	}
}
