/*
 * Sends protocol 185 with the user index and a COptionFlag built from the global push settings at
 * send time.
 */
using UnityEngine;

public class PK_CM_UPDATE_OPTION : PACKET
{
	public CUserIndex				cUserIdx;	//User 고유 Index
	public COptionFlag	cOption;

	public PK_CM_UPDATE_OPTION()
	{
		ptcl = 185;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		cOption = new COptionFlag();
	}

	public override void Send()
	{
		Initialize_REQ();

        SetData(ref cUserIdx);
		// Push entries 3 through 9 map one to one onto the flag bytes, as 1 for true and 0 for
		// false; for example, _Push[5] true makes m_byMepa_Request 1. Entries before index 3 are
		// not sent.
		cOption.m_byCoop_Request	= (byte) (Global.m_Option._Push[3]	? 1 : 0 );
		cOption.m_byCoop_Reward		= (byte) (Global.m_Option._Push[4]	? 1 : 0 );
		cOption.m_byMepa_Request	= (byte) (Global.m_Option._Push[5]	? 1 : 0 );
		cOption.m_byNew_Gift		= (byte) (Global.m_Option._Push[6]	? 1 : 0 );
		cOption.m_byNew_Msg			= (byte) (Global.m_Option._Push[7]	? 1 : 0 );
		cOption.m_byAdd_Me			= (byte) (Global.m_Option._Push[8]	? 1 : 0 );
        cOption.m_byShow_Picture_Flag = (byte)(Global.m_Option._Push[9] ? 1 : 0);

        if( Util.IsLoging == true )
        {
            Util.Log("cOption.m_byShow_Picture_Flag : " + cOption.m_byShow_Picture_Flag);
        }

		SetData(ref cOption);

		Release_REQ(ref NetMgr.m_pServer);
	}
}
