/*
 * Reads a 10 by 10 grid of material counts. On Success, each positive count is filled into
 * MyMaterialMgr under ID i * 10 + k, so material IDs run from 0 to 99. The tool info request, the
 * next load step, is then sent regardless of the result.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변 ]
//// 내가 소유한 재료
///////////////////////////////////////////////////////////////////////////


public class PK_MC_LOAD_MATERIAL_INFO : PACKET
{
	public byte			byResult;

	public short[,]		m_sMaterial = new short[10,10];

	public PK_MC_LOAD_MATERIAL_INFO(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out byResult);

		for (int i=0; i<10; ++i)
			for (int k=0; k<10; ++k)
			{
				base.GetData(out m_sMaterial[i,k]);
			}

		base.Release_ANS();
	}

	public override void Process()
	{
		string test = "PK_MC_LOAD_MATERIAL_INFO@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@\n AnsCode : " + (eAnsCode)byResult + "\n i / k / material id";
		int ID = 0;
		if (byResult == (byte)eAnsCode.Success)
		{
			for( int i=0;i<10;  i++ )
			{
				for( int k=0;k<10;  k++ )
				{
					// Example: row 3, column 4 gives ID 34. Counts of zero or less are neither
					// logged nor filled.
					ID = i * 10 + k;
					if( m_sMaterial[i,k] > 0 )
					{
						test += "\n" + i+ ", "+ k+"] " + m_sMaterial[i,k];
						MyMaterialMgr.Fill(ID, m_sMaterial[i,k], false);
					}
				}
			}
		}

		Util.Log( test );

		PK_CM_LOAD_TOOL_INFO pk = new PK_CM_LOAD_TOOL_INFO();
		pk.Send();
		pk = null;
	}
}
