namespace Department
{
	/// <summary>
	/// Callback of a reserved request that takes nothing (ReserveFunction.pCallBack).
	/// </summary>
	public delegate void CallBackFunc();
}
