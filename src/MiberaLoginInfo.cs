/// <summary>
/// Process-wide static flag that stays false until other code sets it.
/// </summary>
public static class MiberaLoginInfo
{
	public static bool	m_IsMiberaLogin = false;
}
