namespace Department
{
	/// <summary>
	/// Callback of a reserved request taking the reserved string (ReserveFunction.str).
	/// </summary>
	public delegate void CallBack_After_Receive_str(string _str);
}
