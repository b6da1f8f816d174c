using UnityEngine;


public class PK_CM_REQUEST_RALRATIA_CPI : PACKET
{
	private CUserIndex cUserIdx;				//User 고유 Index
	
	public int 			iAddCoin;				//이벤트 획득 보상 코인
	public int 			iAddCandy;				//이벤트 획득 보상 별사탕
	public byte 		bySequenceCount;		//순차진행률 갯수
	
	public int 			iSeqnumID_A;			//순차진행률 현재 1번째 Storytoy ID
	public int 			iSeqnumID_B;			//순차진행률 현재 2번째 Storytoy ID
	public int 			iSeqnumID_C;			//순차진행률 현재 3번째 Storytoy ID

	public string szCpiCode ;


	public PK_CM_REQUEST_RALRATIA_CPI()
	{
		ptcl = 361;
	
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);

		iAddCoin = 0;
		iAddCandy = 0;
	
		iSeqnumID_A	= 0;
		iSeqnumID_B	= 0;
		iSeqnumID_C	= 0;
	}
	
    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
		SetData(ref iAddCoin);
		SetData(ref iAddCandy);
		SetData(ref bySequenceCount );
		SetData(ref iSeqnumID_A);
		SetData(ref iSeqnumID_B);
		SetData(ref iSeqnumID_C);
		SetData_Test(ref szCpiCode, 200 );


		if (Util.IsLoging)
		{
			Util.Log("iAddCoin : " + iAddCoin + ", iAddCandy : " + iAddCandy + ", bySequenceCount : " + bySequenceCount
			         + ", iSeqnumID_A : " + iSeqnumID_A + ", iSeqnumID_B : " + iSeqnumID_B + ", iSeqnumID_C : " + iSeqnumID_C + ", szCpiCode : " + szCpiCode);
		}


        Release_REQ(ref NetMgr.m_pServer);
    }
}
