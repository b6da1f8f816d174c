/*
 * Decodes the server's dormant-account check for one friend: the friend's keys and ID, the dormant
 * flag, the invite time in seconds and two picture flags. Process compares the result against EANS
 * codes rather than eAnsCode. Both MIN and ALREADY_ADDED are accepted with no action, and every
 * other result shows the generic failure popup.
 */
using UnityEngine;

public class PK_MC_LOAD_CHECK_SLEEP_USER : PACKET
{
	public byte byResult;		// eAnsCode
	
	public long i64FriendKakaoKey;	//친구 Key입니다
	public byte bySleepUser;	//휴면계정 여부를 확인합니다 0:일반계정  1:휴면계정
	public long i64SleepInviteTime;	//휴면계정으로 초대하는 친구 접속시간을 넣어준다 단위 : 초
	public int iFriendUKey;	//친구 UKey입니다
	public string tstrFriendID; //친구 아이디입니다
	public byte byPictureFlag;		//0:기본 그림  1:트위터 kakao 이미지
    public byte byShow_Picture_Flag;		//0:기본 그림  1:친구들 이미지

    public PK_MC_LOAD_CHECK_SLEEP_USER( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out byResult );
		GetData( out i64FriendKakaoKey );
		GetData( out bySleepUser );
		GetData( out i64SleepInviteTime );
		GetData( out iFriendUKey );
		// The friend ID uses the same fixed read length of 13 as the ID fields in the other friend
		// packets, and the fields after it depend on that size.
		GetData( out tstrFriendID, 13);
		GetData( out byPictureFlag );
        GetData(out byShow_Picture_Flag);

        Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
					s + " Process() AnsCode= " + (eAnsCode)byResult
					+ "\n i64FriendKakaoKey = " + i64FriendKakaoKey
					+ "\n bySleepUser= " + bySleepUser 
					+ "\n i64SleepInviteTime = " + i64SleepInviteTime
					+ "\n iFriendUKey = " + iFriendUKey
					+ "\n tstrFriendID = " + tstrFriendID  
					+ "\n byPictureFlag = " + byPictureFlag                    
                    + "\n byShow_Picture_Flag = " + byShow_Picture_Flag 
					);             
        }

        if (byResult == (int)EANS.MIN)
		{
			 
        }
		else if( byResult == (int)EANS.ALREADY_ADDED)
		{
		}
		else
        {
			MsgBox.Popup_FAIL(ptcl, byResult);
        }		
    }
}
