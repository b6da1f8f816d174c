/// <summary>
/// Asks for the chef store recipe data of the store being visited. The constructor takes
/// Global.Get_VisitedUserKey(). Send logs the index on every call, with no Util.IsLoging check, and
/// then writes it.
/// </summary>
public class PK_CM_LOAD_CHEF_STORE_RECIPE_INFO : PACKET
{
	public CUserIndex cUserIdx;

	public PK_CM_LOAD_CHEF_STORE_RECIPE_INFO()
	{
		ptcl		= (short)PROTOCOL.CM_LOAD_CHEF_STORE_RECIPE_INFO;
		cUserIdx	= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		string className = this.GetType().ToString();
		Util.Log (  className +"\nCUserIndex : " +cUserIdx);

		Initialize_REQ();

		SetData(ref cUserIdx);

		Release_REQ(ref NetMgr.m_pServer);
	}
}
