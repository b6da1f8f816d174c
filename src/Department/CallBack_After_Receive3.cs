namespace Department
{
	/// <summary>
	/// Callback of a reserved request taking three reserved numbers (ReserveFunction.num).
	/// </summary>
	public delegate void CallBack_After_Receive3(int _1, int _2, int _3);
}
