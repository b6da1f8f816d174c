/// <summary>
/// Callback with no arguments (come-back popup send, social tutorial step).
/// </summary>
public delegate void _CallBack();
