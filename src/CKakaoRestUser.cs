/// <summary>
/// A Kakao friend who has not played for a while and can be invited back (Global.m_KakaoRestUser).
/// </summary>
public class CKakaoRestUser
{
	public int m_Key;					// user key in the game
	public long m_KakaoKey;				// Kakao user key
	public string m_Nickname;
	public string m_Picture;			// picture URL
	public bool m_IsInviteUser;			// an invite was already sent
}
