namespace Department
{
	/// <summary>
	/// Callback of a reserved request taking one reserved number (ReserveFunction.num).
	/// </summary>
	public delegate void CallBack_After_Receive1(int _1);
}
