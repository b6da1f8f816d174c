/*
 * Data holder attached to a list item: one string id and two integer keys.
 */
using UnityEngine;

public class UserListItem : MonoBehaviour {
    public string		mId;
	public int			mKey;
    public int          mMessageKey;
}
