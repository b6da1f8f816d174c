/*
 * Reads a 3 by 10 grid of tool counts. On Success, each positive count is filled into
 * MyMaterialMgr under ID 100 + i * 10 + k, which keeps tool IDs at 100 to 129, after the material
 * IDs 0 to 99. The chef store recipe request is then sent regardless of the result.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변 ]
//// 내가 소유한 도구
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_TOOL_INFO : PACKET
{
	public byte		byResult;

	public short[,] m_sTool = new short[3,10];

	public PK_MC_LOAD_TOOL_INFO(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out byResult);

		for (int i=0; i<3; ++i)
			for (int k=0; k<10; ++k)
			{
				base.GetData(out m_sTool[i,k]);
			}

		base.Release_ANS();
	}

	public override void Process()
	{
		string test = "PK_MC_LOAD_TOOL_INFO@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@\n AnsCode : " + (eAnsCode)byResult + "\n i / k / Tool id";
		int ID = 0;
		if (byResult == (byte)eAnsCode.Success)
		{
			for( int i=0;i<3;  i++ )
			{
				for( int k=0;k<10;  k++ )
				{
					// Example: row 2, column 5 gives ID 125.
					ID = 100 + i * 10 + k;
					if (m_sTool[i, k] > 0)
					{
						test += "\n" + i+ ", "+ k+"] " + m_sTool[i,k];
						MyMaterialMgr.Fill(ID, m_sTool[i,k], false);

					}
				}
			}
		}

		Util.Log( test );

		PK_CM_LOAD_CHEF_STORE_RECIPE_INFO pk = new PK_CM_LOAD_CHEF_STORE_RECIPE_INFO();
		pk.Send();
		pk = null;
	}
}
