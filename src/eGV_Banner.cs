/// <summary>
/// Place a news banner is shown (CDefine.Get_BannerNum).
/// </summary>
public enum eGV_Banner
{
	OnLoginLogo_1,
	OnCameraOpeningEnd,
}
