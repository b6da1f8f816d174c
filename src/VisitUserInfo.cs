/*
 * Plain record for a visited user, defaulting to Support, level 1 and an empty nickname.
 */
using UnityEngine;

public class VisitUserInfo{

	public int UKey;
	public eFriendState FriendState = eFriendState.Support;
	public int HeartCount;
	public int GloveScale;
	public int RoseNum;
	public string NickName = string.Empty;
	public int Level = 1;
}
