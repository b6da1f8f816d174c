/// <summary>
/// State of a social quest slot as the server sends it (CL_Social).
/// </summary>
public enum eQuestState
{
	OutOfWork,
	Not_Comlete,
	Already_Comlete,
	Success,
	Warning,
	Lock,
}
