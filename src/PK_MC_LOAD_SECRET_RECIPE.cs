/*
 * Reads a result, a chef ID and a secret recipe book made of a current count, five cook IDs and
 * then five cook counts. Process logs the result and, for anything other than Success, shows the
 * failure popup.
 */
using UnityEngine;

public class PK_MC_LOAD_SECRET_RECIPE : PACKET 
{
	public byte		byResult;

	public byte		m_ChefID;
	public CSecretRecipe_Book m_SecretRecipe;
	

	public PK_MC_LOAD_SECRET_RECIPE(ref PACKET data) : base() 
	{
		base.Initialize_ANS(ref data);
		base.GetData(out byResult);
		base.GetData(out m_ChefID);
		m_SecretRecipe = new CSecretRecipe_Book();

		base.GetData(out m_SecretRecipe.m_byCur_Recipe_Count);

		// Exactly five IDs and then five counts are read, whatever m_byCur_Recipe_Count holds.
		for(int i = 0; i < 5; ++i)
		{
			base.GetData(out m_SecretRecipe.m_iSecret_Cook_ID[i]);
		}

		for(int i = 0; i < 5; ++i)
		{
			base.GetData(out m_SecretRecipe.m_sSecret_Cook_Count[i]);
		}
		base.Release_ANS();
	}

	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo(ptcl);
		if (Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " + (eAnsCode)byResult);
		}
		if (byResult == (byte)eAnsCode.Success) //성공
		{
		}
		else //에러메시지 팝업
		{
			MsgBox.Popup_FAIL(ptcl, byResult);
		}
	}
}
