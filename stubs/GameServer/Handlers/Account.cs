// Stand-in for the game server's account answers (game server): a platform id another account has,
// the referrer, the Facebook friends, the end of the tutorial; and for the game's patch and photo
// servers: the patch list and its bundles, the players' photos, over HTTP on the same port.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The phone id of this connection's last PK_CM_LOGIN (PK_CM_OVERLAP_RALRATIA_ID does not
		/// send it).</summary>
		string m_LoginUdid = string.Empty;
		/// <summary>Server time of this connection's last request (0: none yet), and whether it is dead.</summary>
		long m_LastRequest;
		bool m_Dead;

		/// <summary>PK_CM_OVERLAP_RALRATIA_ID → PK_MC_OVERLAP_RALRATIA_ID: the player goes on with the account
		/// the platform id belongs to (PK_MC_LOGIN case 3): this phone now plays it.</summary>
		[Handles(eProtocol.CM_OVERLAP_RALRATIA_ID)]
		void OverlapRalratiaId(Request _rq)
		{
			Account a = World.Find(_rq.Int());
			byte loginType = _rq.Byte();
			string gvId = _rq.Str(16);
			string gpId = _rq.Str(30);
			long fbKey = _rq.Long();
			bool ok = a != null && m_LoginUdid.Length > 0 && World.FindByPlatform(loginType, gvId, gpId, fbKey) == a;
			if (ok)
			{
				World.MovePhone(a, m_LoginUdid);
				a.m_LoginType = loginType;
			}
			Send(new Answer((int)eProtocol.MC_OVERLAP_RALRATIA_ID).Byte(ok ? 1 : 0));
		}

		/// <summary>PK_CM_RECOMMENDER_CHECK → PK_MC_RECOMMENDER_CHECK: whether a player of that nickname
		/// exists (flag 1 and the nickname, else flag 0).</summary>
		[Handles(eProtocol.CM_RECOMMENDER_CHECK)]
		void RecommenderCheck(Request _rq)
		{
			_rq.Str(64);
			Account r = World.FindByNick(_rq.Str(13).Trim());
			Send(new Answer((int)eProtocol.MC_RECOMMENDER_CHECK).Byte(1).Byte(r == null ? 0 : 1).Str(r == null ? string.Empty : r.m_Nick, 13));
		}

		/// <summary>PK_CM_SEND_RECOMMENDER → PK_MC_SEND_RECOMMENDER: the new account names its referrer, who
		/// gets the bonus candies (once per account; not itself).</summary>
		[Handles(eProtocol.CM_SEND_RECOMMENDER)]
		void SendRecommender(Request _rq)
		{
			Account a = Me(_rq);
			_rq.Str(64);
			Account r = World.FindByNick(_rq.Str(13).Trim());
			Answer an = new Answer((int)eProtocol.MC_SEND_RECOMMENDER);
			if (a == null || r == null || r == a || a.m_RecommendedBy != 0)
			{
				Send(an.Byte(a == null || r == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET).Int(0));
				return;
			}
			a.m_RecommendedBy = r.m_UKey;
			r.m_Candy += World.RecommenderBonusCandy;
			Send(an.Byte(1).Int(World.RecommenderBonusCandy));
		}

		/// <summary>PK_CM_REQ_FACEBOOK_FRIEND_STATE → PK_MC_REQ_FACEBOOK_FRIEND_STATE: for each of up to ten
		/// Facebook ids, whether a player has it (state 1, key, nickname; the two become friends) or not (0).</summary>
		[Handles(eProtocol.CM_REQ_FACEBOOK_FRIEND_STATE)]
		void ReqFacebookFriendState(Request _rq)
		{
			const int Slots = 10;
			Account me = Me(_rq);
			int count = Math.Min((int)_rq.Byte(), Slots);
			long[] keys = new long[Slots];
			Account[] found = new Account[Slots];
			for (int i = 0; i < Slots; i++) keys[i] = _rq.Long();
			for (int i = 0; i < count && me != null; i++)
			{
				found[i] = World.FindByPlatform((byte)eLCA.facebook, string.Empty, string.Empty, keys[i]);
				if (found[i] == null || found[i] == me) continue;
				if (!me.m_Friends.Contains(found[i].m_UKey)) me.m_Friends.Add(found[i].m_UKey);
				if (!found[i].m_Friends.Contains(me.m_UKey)) found[i].m_Friends.Add(me.m_UKey);
			}
			Answer an = new Answer((int)eProtocol.MC_REQ_FACEBOOK_FRIEND_STATE).Byte(me == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(me == null ? 0 : count);
			for (int i = 0; i < Slots; i++) an.Byte(found[i] == null ? 0 : 1);
			for (int i = 0; i < Slots; i++) an.Long(i < count ? keys[i] : 0);
			for (int i = 0; i < Slots; i++) an.Int(found[i] == null ? 0 : found[i].m_UKey);
			for (int i = 0; i < Slots; i++) an.Str(found[i] == null ? string.Empty : found[i].m_Nick, 13);
			Send(an);
		}

		/// <summary>PK_CM_UPDATE_TUTORIAL → PK_MC_UPDATE_TUTORIAL: the tutorial ends (ok or skip): its sample
		/// object stays where the player put it, the tutorial's sums are added, and the new totals go back.
		/// An account past its tutorial is refused.</summary>
		[Handles(eProtocol.CM_UPDATE_TUTORIAL)]
		void UpdateTutorial(Request _rq)
		{
			Account a = Me(_rq);
			byte flag = _rq.Byte();
			BaseTileInfo tile = _rq.Tile();
			int coin = _rq.Int(), candy = _rq.Int(), exp = _rq.Int(), powder = _rq.Int();
			Answer an = new Answer((int)eProtocol.MC_UPDATE_TUTORIAL);
			if (a == null || !a.m_Tutorial || a.m_Coin + coin < 0)
			{
				int result = a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : a.m_Tutorial ? (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN : (int)PACKET.eAnsCode.INVALID_PACKET;
				Send(an.Byte(result).Byte(flag).Int(0).Int(0).Int(0).Int(0));
				return;
			}
			a.m_Tutorial = flag != 0;
			if (World.m_Tables.DbType(tile.m_Item_ID) >= 0) World.Place(a, tile.m_Item_ID, tile.m_sPosX, tile.m_sPosY, tile.m_byDir);
			a.m_Coin += coin;
			a.m_Candy += candy;
			a.m_Exp += exp;
			a.m_Powder = Math.Min(a.m_Powder + powder, a.m_MaxPowder);
			Send(an.Byte(1).Byte(flag).Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Exp).Int(a.m_Powder));
		}

		/// <summary>
		/// The patch and photo servers (LoginInfo.Patch_Path, Global.Get_PhotoUrl, mapped onto this port by
		/// the host): when the connection starts with an HTTP GET or POST instead of a packet, it is answered
		/// and closed (true). GET /&lt;folder&gt;/Release_*.txt gives the patch list, one "file=version" line per
		/// bundle slot (BundleType); GET /&lt;folder&gt;/bundle_N.unity3d gives a blank bundle; GET
		/// .../user_images/.../&lt;user key&gt;.jpg the photo that user uploaded; a POST (the phone's upload,
		/// a form with userKey and the photo) keeps the photo for that user; anything else, or the list while
		/// Server.PatchListMissing, is 404. _Head holds the first 8 bytes read.
		/// </summary>
		bool ServedPatch(byte[] _Head)
		{
			string verb = Encoding.ASCII.GetString(_Head, 0, 4);
			if (verb != "GET " && verb != "POST") return false;
			StringBuilder request = new StringBuilder(Encoding.ASCII.GetString(_Head));
			byte[] b = new byte[1];
			while (!request.ToString().EndsWith("\r\n\r\n") && m_Stream.Read(b, 0, 1) == 1)
				request.Append((char)b[0]);
			string path = request.ToString().Split(' ')[1];
			string file = path.Substring(path.LastIndexOf('/') + 1);
			byte[] body = null;
			string type = "text/plain";
			if (verb == "POST")
				body = UploadedPhoto(request.ToString()) ? Encoding.ASCII.GetBytes("Success") : null;
			else if (path.Contains("/user_images/"))
			{
				int key;
				lock (World)
				{
					Account a = int.TryParse(file.Split('.')[0], out key) ? World.Find(key) : null;
					body = a == null ? null : a.m_Photo;
				}
				type = "image/jpeg";
			}
			else if (file.StartsWith("Release_") && file.EndsWith(".txt") && !m_Server.PatchListMissing)
			{
				string[] lines = new string[(int)BundleType.Count];
				for (int i = 0; i < lines.Length; i++) lines[i] = "bundle_" + i + ".unity3d=" + m_Server.PatchVersion;
				body = Encoding.ASCII.GetBytes(string.Join("\n", lines));
			}
			else if (file.StartsWith("bundle_") && file.EndsWith(".unity3d"))
				body = new byte[0];
			m_Server.Log("web " + verb.Trim() + " " + path + (body == null ? " 404" : " 200"));
			byte[] content = body ?? Encoding.ASCII.GetBytes("not found");
			byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
				+ "\r\nContent-Type: " + (body == null ? "text/plain" : type) + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			m_Stream.Write(head, 0, head.Length);
			m_Stream.Write(content, 0, content.Length);
			return true;
		}

		/// <summary>The upload's form (multipart/form-data: userKey and the photo's file) read after its
		/// headers; the photo is kept for that user (false: no such user or no photo).</summary>
		bool UploadedPhoto(string _Headers)
		{
			Match length = Regex.Match(_Headers, "Content-Length: *(\\d+)", RegexOptions.IgnoreCase);
			Match boundary = Regex.Match(_Headers, "boundary=\"?([^\";\r\n]+)");
			byte[] body = new byte[length.Success ? int.Parse(length.Groups[1].Value) : 0];
			if (!ReadFully(body, body.Length) || !boundary.Success) return false;
			// Latin-1 keeps each byte as one character, so the photo's bytes come back as they were.
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (string part in Encoding.Latin1.GetString(body).Split("--" + boundary.Groups[1].Value))
			{
				int data = part.IndexOf("\r\n\r\n");
				Match name = Regex.Match(part, "name=\"?([^\";\r\n]+)");
				if (data >= 0 && name.Success) fields[name.Groups[1].Value] = part.Substring(data + 4, part.Length - data - 6);
			}
			int key;
			string photo;
			lock (World)
			{
				Account a = fields.ContainsKey("userKey") && int.TryParse(fields["userKey"], out key) ? World.Find(key) : null;
				if (a == null || !fields.TryGetValue("photo", out photo)) return false;
				a.m_Photo = Encoding.Latin1.GetBytes(photo);
			}
			return true;
		}

		/// <summary>True once a request comes after more than Server.IdleLimit seconds of silence: the
		/// connection is dead (as a mobile network drops an idle one): its requests go unanswered.</summary>
		bool IdleTooLong()
		{
			long last = m_LastRequest;
			m_LastRequest = Now;
			if (!m_Dead && m_Server.IdleLimit > 0 && last > 0 && Now - last > m_Server.IdleLimit)
			{
				m_Dead = true;
				m_Server.Log("a connection silent for " + (Now - last) + " s is dead: no more answers on it");
			}
			return m_Dead;
		}
	}
}
