using UnityEngine;

/// <summary>
/// Invalid is -1 so that 0 stays the first real tab.
/// </summary>
public enum eTaps
{
	Invalid = -1,
	
	Board,  // The board of message into friend
	UserInfo, // User information
	AddFriend, // AddFriend Board
	Option,   // Setting
	
	/// <summary>
	/// Counts the four lower tabs, and Gift is set back to 4 so the next group shares that value.
	/// </summary>
	UnderButton_Max,  // Max button of middle
	
	Gift = 4,  // A gift of friend received
	Gift_Send, // Give my gift to other friend
	Message,  // Personal message of three apartments
	
	/// <summary>
	/// Equals 7, the count of every tab after Invalid.
	/// </summary>
	_Max, // The max of Tap
	Max = _Max,	// C_ui_social's name for _Max
};
