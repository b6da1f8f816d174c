// Stand-in for the game server's copy of the data tables (game server): the few columns it needs,
// read from the same Resources/Attribute/*.txt files the client loads.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServer
{
	public partial class Tables
	{
		/// <summary>item_i_attribute: item id → DB_Type (eDbType).</summary>
		public readonly Dictionary<int, int> m_DbType = new Dictionary<int, int>();
		/// <summary>maxgrade rows in level order: Level, MaxExp (exp that reaches the level),
		/// Buy_Table_Count, Coop_Basic_Count, Podwer_Expand.</summary>
		public readonly List<int[]> m_Grade = new List<int[]>();
		/// <summary>item_sg_attribute: globe scale id → Coop_Count.</summary>
		public readonly Dictionary<int, int> m_GlobeCoopCount = new Dictionary<int, int>();
		/// <summary>The folder the tables are read from (further parts read their own columns there).</summary>
		public string m_Folder;

		public static Tables Load(string _Folder)
		{
			Tables t = new Tables { m_Folder = _Folder };
			foreach (string[] c in Rows(_Folder, "item_i_attribute"))
				t.m_DbType[Int(c[0])] = Int(c[2]);
			foreach (string[] c in Rows(_Folder, "maxgrade"))
				t.m_Grade.Add(new[] { Int(c[0]), Int(c[1]), Int(c[4]), Int(c[6]), Int(c[7]) });
			foreach (string[] c in Rows(_Folder, "item_sg_attribute"))
				t.m_GlobeCoopCount[Int(c[0])] = Int(c[7]);
			return t;
		}

		static IEnumerable<string[]> Rows(string _Folder, string _Name)
		{
			foreach (string line in File.ReadAllLines(Path.Combine(_Folder, _Name + ".txt")))
				if (line.Trim().Length > 0) yield return line.Split(',');
		}

		static int Int(string _s)
		{
			return int.Parse(_s.Trim(), CultureInfo.InvariantCulture);
		}

		/// <summary>The level an amount of exp gives (as the client's D_maxgrade.GetLevel_byExp).</summary>
		public int Level(int _Exp)
		{
			foreach (int[] g in m_Grade)
				if (_Exp < g[1]) return g[0] - 1;
			return m_Grade[m_Grade.Count - 1][0];
		}

		public int[] Grade(int _Level)
		{
			return m_Grade[System.Math.Max(0, System.Math.Min(_Level, m_Grade.Count) - 1)];
		}

		public int DbType(int _ItemId)
		{
			int v;
			return m_DbType.TryGetValue(_ItemId, out v) ? v : -1;
		}
	}
}
