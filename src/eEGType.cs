/// <summary>
/// Kind of event guest; the value indexes EGMgr.m_Events, of which EGMgr uses the first two.
/// </summary>
public enum eEGType
{
	Direct,
	Guide,
}
