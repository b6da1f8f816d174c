using UnityEngine;

public class PK_CM_EVENT_UP_VALUE : PACKET
{
    CUserIndex          cUserIdx;           //User 고유 Index
    public byte         byEventType;        //0(기본별사탕,신규가입), 1(매장방문), 2(피파친구), 3(도감보기)
    public int          iAddExp;            //이벤트 증가 양 경험치
    public int          iAddCoin;           //이벤트 증가 양 코인
    public int          iAddCandy;          //이벤트 증가 양 별사탕

    public PK_CM_EVENT_UP_VALUE()
	{
		ptcl = 183;
		
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
        iAddExp = iAddCoin = iAddCandy = 0 ;
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byEventType);
        SetData(ref iAddExp);
        SetData(ref iAddCoin);
        SetData(ref iAddCandy);

        if (Util.IsLoging)
        {
            Util.Log("AddType : " + byEventType + ", iAddExp : " + iAddExp + ", iAddCoin : " + iAddCoin + ", iAddCandy : " + iAddCandy);
        }

        Release_REQ(ref NetMgr.m_pServer);
    }
}
