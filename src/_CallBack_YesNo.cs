/// <summary>
/// Answer of a login-screen popup: true for ok, false for cancel or close.
/// </summary>
public delegate void _CallBack_YesNo(bool _Is);
