/*
 * Declares a come-back friend tab that adds nothing to AddFriendBase, so all its behavior is
 * inherited.
 */
using UnityEngine;

public class Add_ComeBack_FriendTab : AddFriendBase
{
   
}
