namespace Department
{
	/// <summary>
	/// Callback of a reserved request taking two reserved numbers (ReserveFunction.num).
	/// </summary>
	public delegate void CallBack_After_Receive2(int _1, int _2);
}
