/// <summary>
/// Which servers and patch path LoginInfo / GameInfo use. Custom keeps the addresses set on the
/// object.
/// </summary>
public enum eLoginServerType
{
	Live,
	QA,
	MibeRa_InSide,
	Custom,
}
