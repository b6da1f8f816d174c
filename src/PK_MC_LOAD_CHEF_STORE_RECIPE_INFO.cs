/*
 * Reads a fixed block of 100 chef-store recipe rows after the result code, logs all of them, and
 * on Success marks the matching recipes as bought. Each row holds a store ID, a recipe ID and a
 * recipe index. The store ID minus CDefine.Recipe_Building_ID selects the store, and the index
 * selects the recipe within it. Whatever the result, Process then sends the cook quest info
 * request, which continues the load chain.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변 ]
//// 셰프 가게 레시피 구매 정보
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_CHEF_STORE_RECIPE_INFO : PACKET
{
	public byte	byResult;

	public CChefStoreReceipe[] m_CChefStoreReceipe = new CChefStoreReceipe[100];

	public PK_MC_LOAD_CHEF_STORE_RECIPE_INFO(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out byResult);

	
		// All 100 rows are read even when fewer are used, so the reads stay in step with the fixed
		// layout.
		for (int i=0; i<100 ; ++i)
		{
			m_CChefStoreReceipe[i] = new CChefStoreReceipe();
			
			base.GetData(out m_CChefStoreReceipe[i].m_iChefStore_ID); 
			base.GetData(out m_CChefStoreReceipe[i].m_iChefStore_Receipe_ID);
			base.GetData(out m_CChefStoreReceipe[i].m_byChefStore_Receipe_INDEX); 
		}

		base.Release_ANS();
	}

	public override void Process()
	{
		string test = "PK_MC_LOAD_CHEF_STORE_RECIPE_INFO@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@\n AnsCode : " + (eAnsCode)byResult + "\n chef id/ recipe id/ recipe index";
		for( int i=0;i<100;  i++ )
		{
			test += "\n " + i + "] " + m_CChefStoreReceipe[i].m_iChefStore_ID + "/" +  m_CChefStoreReceipe[i].m_iChefStore_Receipe_ID + "/" +  m_CChefStoreReceipe[i].m_byChefStore_Receipe_INDEX;
		}
		Util.Log( test );


		if(byResult == (byte)eAnsCode.Success)
		{
			for(int i=0; i<100; ++i)
			{
				// Scanning stops at the first row whose store ID is below Recipe_Building_ID, and
				// rows after it are not examined. Example: an ID of Recipe_Building_ID + 3 selects
				// store index 3.
				if(m_CChefStoreReceipe[i].m_iChefStore_ID < CDefine.Recipe_Building_ID)
				{
					break;
				}


				ChefStore _ChefStore = ChefStoreMgr.Get_ChefStore_by_Index( ( m_CChefStoreReceipe[i].m_iChefStore_ID - CDefine.Recipe_Building_ID ) );
				Add_Recipe _Add_Recipe = _ChefStore.Get_Recipe( m_CChefStoreReceipe[i].m_byChefStore_Receipe_INDEX );
				_Add_Recipe.Set_IsBuy(true);
			}
		}

		// This request is sent even when the result was not Success.
		PK_CM_LOAD_COOK_QUEST_INFO pk = new PK_CM_LOAD_COOK_QUEST_INFO();
		pk.Send();
		pk = null;
	}
}
