/// <summary>
/// Word checks for what the player types. Bad words are looked up in the chat_mod table
/// (csvLoader.m_chat_mod) by the caller.
/// </summary>
public static class CheckWordMgr
{
	/// <summary>
	/// True when _Str holds anything but letters and digits (of any script): spaces, punctuation,
	/// symbols, emoji, control characters. Example: "Cafe1" and "카페" pass, "ca fe" and "ca#fe" do not.
	/// </summary>
	public static bool Is_Special( string _Str )
	{
		if( string.IsNullOrEmpty( _Str ) )
			return false;

		foreach( char c in _Str )
		{
			if( char.IsLetterOrDigit( c ) == false )
				return true;
		}
		return false;
	}
}
