// Stand-in for GooglePlayManager, the Google Play games plugin's singleton (sign-in, achievements); no Google service is reached.
using System;
using System.Collections.Generic;

/// <summary>
/// Sign-in is not rebuilt: Login answers as the account of this machine named by TestAccountId, or as
/// cancelled when none is set. Achievements are unlocked into a list. Answers come on a later frame.
/// </summary>
public class GooglePlayManager
{
	/// <summary>
	/// The account Login signs in as (environment GP_TEST_ACCOUNT_ID); null: cancelled.
	/// </summary>
	public static string TestAccountId = Environment.GetEnvironmentVariable("GP_TEST_ACCOUNT_ID");

	public static readonly GooglePlayManager Instance = new GooglePlayManager();

	/// <summary>
	/// The achievements unlocked, by name, each once.
	/// </summary>
	public List<string> m_Unlocked = new List<string>();

	string m_UserId;

	public bool IsAuthenticated()
	{
		return m_UserId != null;
	}

	/// <summary>
	/// The signed-in account's id; empty when signed out.
	/// </summary>
	public string GetUserID()
	{
		return m_UserId ?? string.Empty;
	}

	public void Login(Action<bool> _callback)
	{
		NativeCallbacks.Post(delegate
		{
			if (!string.IsNullOrEmpty(TestAccountId))
				m_UserId = TestAccountId;
			_callback(IsAuthenticated());
		});
	}

	public void LogOut()
	{
		m_UserId = null;
	}

	/// <summary>
	/// How many times the game asked for the achievements screen.
	/// </summary>
	public int m_AchievementsShown;

	/// <summary>
	/// There is no achievements screen to show; the call is counted.
	/// </summary>
	public void ShowAchievementsUI()
	{
		m_AchievementsShown++;
	}

	public void achievement_Novice_Chef() { Unlock("Novice_Chef"); }
	public void achievement_Apprentice_Chef() { Unlock("Apprentice_Chef"); }
	public void achievement_Regular_Chef() { Unlock("Regular_Chef"); }
	public void achievement_Capable_Chef() { Unlock("Capable_Chef"); }
	public void achievement_Skilled_Chef() { Unlock("Skilled_Chef"); }
	public void achievement_Master_Chef() { Unlock("Master_Chef"); }
	public void achievement_Novice_Networker() { Unlock("Novice_Networker"); }
	public void achievement_Apprentice_Networker() { Unlock("Apprentice_Networker"); }
	public void achievement_Regular_Networker() { Unlock("Regular_Networker"); }
	public void achievement_Capable_Networker() { Unlock("Capable_Networker"); }
	public void achievement_Skilled_Networker() { Unlock("Skilled_Networker"); }
	public void achievement_Master_Networker() { Unlock("Master_Networker"); }
	public void achievement_A_Spacious_Globe1() { Unlock("A_Spacious_Globe1"); }
	public void achievement_A_Spacious_Globe2() { Unlock("A_Spacious_Globe2"); }
	public void achievement_A_Spacious_Globe3() { Unlock("A_Spacious_Globe3"); }
	public void achievement_A_Spacious_Globe4() { Unlock("A_Spacious_Globe4"); }
	public void achievement_A_Spacious_Globe5() { Unlock("A_Spacious_Globe5"); }
	public void achievement_Chef_Mouse_Dishes() { Unlock("Chef_Mouse_Dishes"); }
	public void achievement_Chef_Toucan_Dishes() { Unlock("Chef_Toucan_Dishes"); }
	public void achievement_Chef_Lion_Dishes() { Unlock("Chef_Lion_Dishes"); }
	public void achievement_Chef_Penguin_Dishes() { Unlock("Chef_Penguin_Dishes"); }
	public void achievement_Chef_Rabbit_Dishes() { Unlock("Chef_Rabbit_Dishes"); }
	public void achievement_Chef_Owl_Dishes() { Unlock("Chef_Owl_Dishes"); }
	public void achievement_Chef_Cactus_Dishes() { Unlock("Chef_Cactus_Dishes"); }

	void Unlock(string _name)
	{
		if (!m_Unlocked.Contains(_name))
			m_Unlocked.Add(_name);
	}
}
