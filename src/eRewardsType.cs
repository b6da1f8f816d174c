using UnityEngine;
/// <summary>
/// Entries count from 0 in order, so new reward kinds go before Max to keep stored values stable.
/// </summary>
public enum eRewardsType
{
    Free, //無料
    Coin,
    Candy,
    Cash,
    Heart,
    Mepa,
    Cook,
    Building,
    Chef,			// 新規
    Login_Event_Coin,	// 新規ログインイベント
    Login_Event_Candy,	// 新規ログインイベント
    Login_Event_Heart,	// 新規ログインイベント
    NewMepa,		// 新規ログインイベント
    Max
};
