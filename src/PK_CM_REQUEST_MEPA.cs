using UnityEngine;

public class PK_CM_REQUEST_MEPA : PACKET
{
	public CUserIndex m_UserIdx;
    public int Friend_UserKey;	// 메파 요청해 줄 친구 UserKey. 
    public int MePaObjectKey;			// 메파 오브젝트 유니크키.

	public PK_CM_REQUEST_MEPA()
	{
		// MSG Sequence.
		ptcl = 100;

        m_UserIdx = new CUserIndex();
        m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        // Set User Index.
        SetData(ref m_UserIdx);

        // Set Friend Userkey.
        SetData(ref Friend_UserKey);

		// Set MePaObjectKey.
		SetData(ref MePaObjectKey);
        
		NetworkCheckingMgr.SetSendInfo(ptcl);
        Release_REQ(ref NetMgr.m_pServer);
	}
}
