// Stand-in for the game server's option records (game server): which pushes an account receives and
// whether its photo is shown to others.
namespace GameServer
{
	public partial class Account
	{
		/// <summary>The push options (PK_CM_UPDATE_OPTION): every push on and the photo shown until the
		/// user changes them; m_byGameConnect is the server's own (0: not connected).</summary>
		public COptionFlag m_Option = new COptionFlag
		{
			m_byCoop_Request = 1,
			m_byCoop_Reward = 1,
			m_byMepa_Request = 1,
			m_byNew_Gift = 1,
			m_byNew_Msg = 1,
			m_byAdd_Me = 1,
			m_byShow_Picture_Flag = 1,
		};
	}
}
