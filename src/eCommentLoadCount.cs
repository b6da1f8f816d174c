/// <summary>
/// Board comments in one PK_MC_LOAD_COMMENT answer (its cFreeBoard array holds five).
/// </summary>
public enum eCommentLoadCount
{
	Default = 5,
}
