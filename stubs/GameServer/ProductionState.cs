// Stand-in for the game server's production and economy data (game server): the table rows the
// production answers read, and what an account holds besides its currencies (materials, tools,
// chef missions, cook-delivery quests, chef-store recipes, guest events).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServer
{
	public partial class Tables
	{
		readonly Dictionary<string, Dictionary<int, string[]>> m_ProductionRows = new Dictionary<string, Dictionary<int, string[]>>();

		/// <summary>The row of the table (Attribute/_Name.txt) whose first column is _Id; null if none.</summary>
		public string[] Row(string _Name, int _Id)
		{
			Dictionary<int, string[]> rows;
			if (!m_ProductionRows.TryGetValue(_Name, out rows))
			{
				rows = new Dictionary<int, string[]>();
				foreach (string line in File.ReadAllLines(Path.Combine(m_Folder, _Name + ".txt")))
				{
					if (line.Trim().Length == 0) continue;
					string[] c = line.Split(',');
					rows[Int(c[0])] = c;
				}
				m_ProductionRows[_Name] = rows;
			}
			string[] r;
			return rows.TryGetValue(_Id, out r) ? r : null;
		}

		/// <summary>All rows of the table, in file order.</summary>
		public IEnumerable<string[]> RowsOf(string _Name)
		{
			Row(_Name, int.MinValue);
			return m_ProductionRows[_Name].Values;
		}

		/// <summary>Column _Col of a row as a number (a missing cell is 0).</summary>
		public static int Col(string[] _Row, int _Col)
		{
			return _Row == null || _Col >= _Row.Length || _Row[_Col].Trim().Length == 0 ? 0 : (int)double.Parse(_Row[_Col].Trim(), CultureInfo.InvariantCulture);
		}
	}

	/// <summary>An account's event-guest pickups of one type today (guest_event_attribute limits).</summary>
	public class GuestEventCount
	{
		public long m_Day;
		public byte m_Daily;
		public byte m_Candy;
		public byte m_Heart;
		public long m_LastTime;
	}

	public partial class Account
	{
		/// <summary>Material stock slots 0..99 (ID - 35000000) and tools 100..129 (ID - 35001000 + 100).</summary>
		public int[] m_Stock = new int[130];
		/// <summary>Per chef id: the two missions passed for candy.</summary>
		public bool[][] m_MissionPassed = NewMissions();
		/// <summary>The nine cook-delivery quests on offer (quest_sell_attribute ids; 0: to be dealt).</summary>
		public int[] m_CookQuests = new int[9];
		/// <summary>Chef-store recipes bought: (store item id, recipe index in its store).</summary>
		public readonly List<KeyValuePair<int, int>> m_StoreRecipes = new List<KeyValuePair<int, int>>();
		/// <summary>Event-guest pickups per type (eEGType; four kinds on the wire).</summary>
		public GuestEventCount[] m_GuestEvents = { new GuestEventCount(), new GuestEventCount(), new GuestEventCount(), new GuestEventCount() };

		static bool[][] NewMissions()
		{
			bool[][] m = new bool[20][];
			for (int i = 0; i < m.Length; i++) m[i] = new bool[2];
			return m;
		}

		public Building FindBuilding(int _UKey, eDbType _Kind)
		{
			return m_Buildings.Find(b => b.m_UKey == _UKey && b.m_DbType == (int)_Kind);
		}
	}

	public partial class World
	{
		public readonly Random m_Random = new Random(1);

		/// <summary>True with the chance _Per10000 / 10000.</summary>
		public bool Roll(int _Per10000)
		{
			return _Per10000 >= 10000 || (_Per10000 > 0 && m_Random.Next(10000) < _Per10000);
		}
	}
}
