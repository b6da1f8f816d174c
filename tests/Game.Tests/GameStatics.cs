using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// Each start of the game in the tests is a new process as on a phone: the game's static fields go back to
/// the values they had before any test ran (copied when the tests load, with the data tables loaded), instead of
/// what earlier tests left.
/// </summary>
static class GameStatics
{
	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly List<(FieldInfo Field, object Value)> s_Start = new List<(FieldInfo, object)>();

	[ModuleInitializer]
	internal static void Keep()
	{
		// The tables are loaded before the game's first frame on the phone, and QuestMgr keeps one from its start.
		csvLoader.Initialize();
		foreach (Type t in typeof(Global).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(Statics))
				if (!f.IsLiteral) s_Start.Add((f, Copy(f.GetValue(null))));
		}
	}

	/// <summary>The game's statics as at the start.</summary>
	public static void Restore()
	{
		foreach ((FieldInfo f, object v) in s_Start)
		{
			object fresh = Copy(v);
			if (!f.IsInitOnly) f.SetValue(null, fresh);
			else if (fresh != null && !Shared(fresh.GetType())) Fill(f.GetValue(null), fresh);
		}
	}

	/// <summary>Kept as they are: immutable values and what belongs to the runtime or the engine.</summary>
	static bool Shared(Type _t)
	{
		return _t.IsPrimitive || _t.IsEnum || _t == typeof(string) || typeof(Delegate).IsAssignableFrom(_t)
			|| typeof(MemberInfo).IsAssignableFrom(_t) || typeof(UnityEngine.Object).IsAssignableFrom(_t)
			|| typeof(System.Text.Encoding).IsAssignableFrom(_t) || _t.Name.Contains("Comparer")
			|| _t.Namespace == "System.Threading" || _t.Namespace == "System.Reflection" || _t.Namespace == "System.Globalization";
	}

	static object Copy(object _o)
	{
		return Copy(_o, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
	}

	static object Copy(object _o, Dictionary<object, object> _Done)
	{
		if (_o == null || Shared(_o.GetType())) return _o;
		object done;
		if (_Done.TryGetValue(_o, out done)) return done;
		if (_o is Array a)
		{
			Array c = (Array)a.Clone();
			_Done[_o] = c;
			if (a.Rank == 1 && !a.GetType().GetElementType().IsPrimitive)
				for (int i = 0; i < a.Length; i++) c.SetValue(Copy(a.GetValue(i), _Done), i);
			return c;
		}
		object copy = typeof(object).GetMethod("MemberwiseClone", Fields).Invoke(_o, null);
		_Done[_o] = copy;
		for (Type t = _o.GetType(); t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
				if (!f.FieldType.IsPrimitive) f.SetValue(copy, Copy(f.GetValue(_o), _Done));
		return copy;
	}

	/// <summary>A read-only static keeps its object: its contents go back.</summary>
	static void Fill(object _Live, object _Fresh)
	{
		if (_Live is Array a)
		{
			Array.Copy((Array)_Fresh, a, a.Length);
			return;
		}
		for (Type t = _Live.GetType(); t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
				f.SetValue(_Live, f.GetValue(_Fresh));
	}
}
