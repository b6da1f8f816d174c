using UnityEngine;

/// <summary>
/// eUIFlag_None is 0, so an unset flag means no change.
/// </summary>
public enum eUIFlag//UI를 조종하는 플랙
{
	eUIFlag_None = 0,		// 바뀌지 않음
	eUIFlag_MenuOn,			// 보통 메뉴 열기
	eUIFlag_MenuOff,		// 보통 메뉴 닫기
	eUIFlag_ObjMenuOn,		// OBJ 메뉴 열기
	eUIFlag_ObjMenuOff,		// OBJ 메뉴 닫기
	eUIFlag_FriendMenuOn,	// 친구 UI열기
	eUIFlag_FriendMenuOff,	// 친구 UI 닫기
	eUIFlag_Off
};
