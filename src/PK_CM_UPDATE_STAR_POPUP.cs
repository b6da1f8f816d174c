/*
 * Sends protocol 189 with the user index and a start popup flag byte.
 */
using UnityEngine;

public class PK_CM_UPDATE_STAR_POPUP : PACKET
{
	public CUserIndex cUserIdx;				//User 고유 Index
	/// <summary>
	/// Defaults to 0 because the constructor does not set it, and 0 is the value that shows the
	/// popup.
	/// </summary>
	public byte byStarPopUpFlag;			//시작팝업 표시 여부(0:표시, 1:표시안함 )
	
    public PK_CM_UPDATE_STAR_POPUP()
    {
		ptcl = 189;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byStarPopUpFlag);

		if( Util.IsLoging == true )
		{
			string szName = this.GetType().ToString();
			Util.Log(szName + " Process() " + "\n byStarPopUpFlag : " + byStarPopUpFlag);
		}

        Release_REQ(ref NetMgr.m_pServer);
    }
}
