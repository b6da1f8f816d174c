/*
 * Reads command-line options into GameHost.Options, then drives a GameHost with actions from a
 * script file or standard input. Any parse failure, such as an unknown option, a missing value or
 * a bad number, prints the usage text to standard error and exits with 2 before any host exists.
 * Otherwise the host is built, started, fed lines until quit or the input ends, and disposed, and
 * the program returns 0.
 */
using System;
using System.Globalization;
using System.IO;

/// <summary>
/// dotnet run --project example -- [options]: starts the game as a phone would, with the server stand-in
/// in-process (or the one --port names), and reads the user's actions from --script FILE or standard input.
/// </summary>
public static class Program
{
	const string Usage =
		"options: --script FILE   actions from FILE instead of standard input\n" +
		"         --port N        use the server stand-in already running on 127.0.0.1:N\n" +
		"         --maintenance   the in-process server stand-in answers \"maintenance\"\n" +
		"         --udid ID       the phone's id, the game's account id (same id: same account)\n" +
		"         --language L    the phone's language (en, ko, ja, ...)\n" +
		"         --data DIR      the phone's storage (PlayerPrefs, save files)\n" +
		"         --patch         LoginInfo.IsPatchFromServer on\n" +
		"         --facebook ID   the Facebook sign-in stand-in answers with this account\n" +
		"         --google ID     the Google Play sign-in stand-in answers with this account\n" +
		"         --gv ID         the GV platform's sign-in stand-in answers with this account\n" +
		"         --photo FILE    the picture the phone's photo picker picks\n" +
		"         --min-version N the in-process server stand-in tells a client older than N to update\n" +
		"         --idle-limit S  the in-process server stand-in stops answering a connection silent for S seconds\n" +
		"         --step S        simulated seconds per frame (0.05)\n" +
		"         --log 0|1       the game's log level\n" +
		"         --editor        run as in the editor (Application.isEditor): editor and test tools on\n" +
		"         --scene NAME    the first scene (MiberaLogin; the editor may start in GameMain)\n" +
		"         --gameinfo F=V  a GameInfo Inspector value (TryOnline=false, __TestLogin=true, ...)\n" +
		"         --project DIR   the editor's project folder, where the editor tools write";

	public static int Main(string[] _args)
	{
		GameHost.Options o = new GameHost.Options();
		string script = null;
		try
		{
			for (int i = 0; i < _args.Length; i++)
			{
				string a = _args[i];
				// Advances the loop's own i through the closure, so the for loop skips the
				// consumed value. A trailing option with no value indexes past the end and throws;
				// the catch below turns that into the usage text. For example, with args "--port"
				// alone, i goes to 1 and _args[1] is out of range.
				Func<string> next = () => _args[++i];
				switch (a)
				{
					// Made absolute now because GameHost.Start may switch the current directory to
					// the project folder in editor mode, and the script is opened only after
					// Start.
					case "--script": script = Path.GetFullPath(next()); break;
					case "--port": o.m_ServerPort = int.Parse(next()); break;
					case "--maintenance": o.m_Maintenance = true; break;
					case "--udid": o.m_Udid = next(); break;
					case "--language": o.m_Language = next(); break;
					case "--data": o.m_DataFolder = Path.GetFullPath(next()); break;
					case "--patch": o.m_Patch = true; break;
					case "--facebook": o.m_FacebookAccount = next(); break;
					case "--google": o.m_GoogleAccount = next(); break;
					case "--gv": o.m_GvAccount = next(); break;
					case "--photo": o.m_Photo = Path.GetFullPath(next()); break;
					case "--min-version": o.m_MinGameVersion = int.Parse(next()); break;
					case "--idle-limit": o.m_IdleLimit = long.Parse(next()); break;
					case "--step": o.m_Step = float.Parse(next(), CultureInfo.InvariantCulture); break;
					case "--log": o.m_LogLevel = byte.Parse(next()); break;
					case "--editor": o.m_Editor = true; break;
					case "--scene": o.m_Scene = next(); break;
					case "--gameinfo":
						// Splits at the first '=' only, so "F=a=b" sets F to "a=b". Without any
						// '=', f[1] throws and the usage text is shown.
						string[] f = next().Split('=', 2);
						o.m_GameInfo[f[0]] = f[1];
						break;
					case "--project": o.m_ProjectFolder = Path.GetFullPath(next()); break;
					default: throw new ArgumentException(a);
				}
			}
		}
		catch (Exception)
		{
			Console.Error.WriteLine(Usage);
			return 2;
		}

		// The using block makes Dispose run even when the run throws, so the engine quits, an own
		// server stops and a temporary data folder is removed.
		using (GameHost host = new GameHost(o))
		{
			host.Start();
			if (script != null)
			{
				using (StreamReader r = new StreamReader(script)) host.Run(r);
			}
			else
				host.Run(Console.In);
		}
		return 0;
	}
}
