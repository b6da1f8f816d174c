/*
 * Sends protocol 269 with the user index, a tutorial flag, base tile info and four reward amounts
 * (coin, candy, experience, powder), in that order.
 */
using UnityEngine;

public class PK_CM_UPDATE_TUTORIAL : PACKET
{
	public CUserIndex cUserIdx;				//User 고유 Index
	public byte byTutorialFlag;				//튜토리얼 설치 여부 
    public BaseTileInfo  cBaseInfo;         //baseInfo
    public int iAddCoin;
    public int iAddCandy;
    public int iAddExp;
    public int iAddPowder;

    public PK_CM_UPDATE_TUTORIAL()
	{
		ptcl = 269;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
        cBaseInfo = new BaseTileInfo();
	}

    public override void Send()
    {
        Initialize_REQ();
        // Logging runs before any SetData call, so the logged values are the field values at send
        // time.
        if (Util.IsLoging)
        {
            string szName = this.GetType().ToString();
            Util.Log(szName + " Process() " + "\n byTutorialFlag : " + byTutorialFlag + "\n iAddCoin : " + iAddCoin + "\n iAddCandy : " + iAddCandy + "\n iAddExp : " + iAddExp + "\n iAddPowder : " + iAddPowder);
        }

        SetData(ref cUserIdx);
        SetData(ref byTutorialFlag);
        // The tile info sits between the flag and the rewards; the constructor allocates it so it
        // can be written even if no tile is set.
        SetData(ref cBaseInfo);
        SetData(ref iAddCoin);
        SetData(ref iAddCandy);
        SetData(ref iAddExp);
        SetData(ref iAddPowder);

        Release_REQ( ref NetMgr.m_pServer );
    }
}
