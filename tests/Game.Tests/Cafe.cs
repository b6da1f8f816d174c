using UnityEngine;
using Xunit;

/// <summary>
/// The shared start of the job tests: the server stand-in and the game in-process (example host), and a
/// user the server already holds brought through the login to the main screen (state Playing).
/// </summary>
public sealed class Cafe : IDisposable
{
	public readonly GameServer.Server Server;
	public readonly GameHost Host;
	public readonly GameServer.Account Account;
	readonly string m_Data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	/// <summary>A guest account with its starting cafe; past the tutorial unless asked; _Setup may add to
	/// the account before the game logs in.</summary>
	public Cafe(string _Udid, bool _InTutorial = false, Action<GameServer.World, GameServer.Account> _Setup = null)
	{
		GameStatics.Restore();
		Server = new GameServer.Server(0, Path.Combine(AppContext.BaseDirectory, "Resources")) { Logger = null };
		Server.Start();
		Account = Server.World.NewAccount(_Udid, (byte)eLCA.guest, "Tester", (byte)eSex._private, (byte)eAge._30s, Server.Now);
		Account.m_Tutorial = _InTutorial;
		// The held account has checked in today already: the daily reward window stays closed; past the
		// tutorial, it holds Chamo's first quest, which the tutorial's end gives.
		Account.m_DailyDay = Server.Now / 86400;
		if (!_InTutorial) Account.m_Quests[0].m_Id = 50000000;
		// The phone has "not again today" ticked today (its save, SaveMgr): the login event popup stays closed.
		Global.m_Is_NoMore_Today = true;
		Global.m_OpenEvent_Date = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
		_Setup?.Invoke(Server.World, Account);
		Host = new GameHost(new GameHost.Options { m_Udid = _Udid, m_DataFolder = m_Data, m_LogLevel = 0 }, Server) { m_Out = TextWriter.Null };
		Host.Start();
		Assert.True(Host.RunUntil(() => Host.Showing("ui_touchTo"), 15));
		Host.Tap("ui_touchTo_bt_touchTo");
		Assert.True(Host.RunUntil(() => Host.Showing("ui_account"), 5));
		Host.Tap("ui_account_guest");
		Assert.True(Host.RunUntil(() => GameStateMgr.State == eGameState.Playing && BuildingMgr.GetCountOf(eDbType.Floor) > 0, 30));
	}

	public void Dispose()
	{
		Host.Dispose();
		Server.Stop();
		if (Directory.Exists(m_Data)) Directory.Delete(m_Data, true);
	}
}
