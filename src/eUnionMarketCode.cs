/// <summary>
/// Market of the payment server (Global.GetRalraTiaServerPort picks a port per market).
/// </summary>
public enum eUnionMarketCode
{
	EvraNia_Naver,
	EvraNia_twcafe,
	EvraNia_Facebook,
	EvraNia_Kakao,
	EvraNia_Google,
}
