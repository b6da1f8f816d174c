using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scene object as a scene file gives it: its name, its components with their Inspector values, its
/// children. Only the objects the game looks up by name (GameObject.Find, GetComponent) are listed.
/// </summary>
public class SceneObject
{
	public readonly string m_Name;
	public readonly List<SceneObject> m_Children = new List<SceneObject>();
	readonly List<KeyValuePair<Type, Action<Component>>> m_Components = new List<KeyValuePair<Type, Action<Component>>>();

	public SceneObject(string _Name, params SceneObject[] _Children)
	{
		m_Name = _Name;
		m_Children.AddRange(_Children);
	}

	/// <summary>A component of type T with these Inspector values.</summary>
	public SceneObject With<T>(Action<T> _Inspector = null) where T : Component
	{
		m_Components.Add(new KeyValuePair<Type, Action<Component>>(typeof(T), c => _Inspector?.Invoke((T)c)));
		return this;
	}

	/// <summary>Children first, then the components with their Inspector values (which may name a child).</summary>
	GameObject Make(Transform _Parent)
	{
		GameObject go = new GameObject(m_Name);
		if (_Parent == null) go.SetActive(false);
		else go.transform.parent = _Parent;
		foreach (SceneObject child in m_Children) child.Make(go.transform);
		AddComponents(go);
		return go;
	}

	/// <summary>Adds this part to a blank prefab: a placeholder child like the rest of it, with the listed
	/// children and components.</summary>
	public void AddTo(GameObject _Prefab)
	{
		GameObject go = _Prefab.transform.Find(m_Name).gameObject;
		foreach (SceneObject child in m_Children) child.AddTo(go);
		AddComponents(go);
	}

	void AddComponents(GameObject _go)
	{
		foreach (KeyValuePair<Type, Action<Component>> c in m_Components)
			c.Value(_go.AddComponent(c.Key));
	}

	/// <summary>
	/// Loads a scene as Unity does: every object with its Inspector values first, then all are woken
	/// (Awake) in order; Start comes with the first frame.
	/// </summary>
	public static void Load(IEnumerable<SceneObject> _Roots)
	{
		List<GameObject> made = new List<GameObject>();
		foreach (SceneObject o in _Roots) made.Add(o.Make(null));
		foreach (GameObject go in made) go.SetActive(true);
	}
}

/// <summary>
/// The game's two scenes as plain data. Names and components come from what MiberaLogin.cs,
/// C_ui_login*.cs, PatchLoader.cs, GameMain.cs, Global.cs, CameraControl.cs, RpCam.cs, BG_EtcMgr.cs,
/// GuestMgr.cs and UiMain.cs look up.
/// </summary>
public static class Scenes
{
	/// <summary>The UI root with the UI camera every window is parented to (the named colours are the
	/// UI camera's DGColor Inspector list).</summary>
	static SceneObject UiRoot(params SceneObject[] _UiChildren)
	{
		return new SceneObject("UI Root (2D)",
			new SceneObject("uiCamera", _UiChildren)
				.With<Camera>(c => c.orthographic = true)
				.With<UICamera>()
				.With<DGColor>(c =>
				{
					c.m_Name = new[] { "black" };
					c.m_Color = new[] { Color.black };
				}))
			.With<UIRoot>();
	}

	/// <summary>The first scene: LoginInfo's Inspector values point at the server stand-in.</summary>
	public static SceneObject[] MiberaLogin(GameHost.Options _o, int _ServerPort)
	{
		return new[]
		{
			new SceneObject("LoginInfo").With<LoginInfo>(c =>
			{
				c.m_Type = eLoginServerType.Custom;
				c.m_Language_OnEditor = eLanguage.English;
				c.CenterServerip = "127.0.0.1";
				c.CenterServerPort = _ServerPort;
				c.m_MarketType = MarketInfo.eType.Google;
				c.IsPatchFromServer = _o.m_Patch;
				c.CenterServer_Check_Version = 2;
				c.GameVer = _o.m_GameVer;
				c.______Log______ = _o.m_LogLevel;
			}),
			UiRoot(
				// The editor's UUID input window (hidden at once off the editor).
				new SceneObject("ui_login_ui",
					new SceneObject("ui_login_txt_id").With<UILabel>(),
					new SceneObject("ui_login_bt_login").With<UIButton>().With<UIButtonMessage>()),
				new SceneObject("ui_login_img_bg").With<UISprite>(),
				new SceneObject("ui_login_img_icon").With<UISprite>(),
				new SceneObject("SR_version").With<UILabel>(),
				new SceneObject("ui_patch_text").With<UILabel>()),
			new SceneObject("BGM_login").With<AudioSource>(),
			new SceneObject("PatchLoader").With<PatchLoader>(),
			new SceneObject("MiberaLogin").With<MiberaLogin>(),
		};
	}

	/// <summary>The game scene. GameInfo's Inspector values only matter in the editor; they point at the
	/// server stand-in too.</summary>
	public static SceneObject[] GameMain(GameHost.Options _o, int _ServerPort)
	{
		return new[]
		{
			new SceneObject("GameInfo").With<GameInfo>(c =>
			{
				c.m_Type = eLoginServerType.Custom;
				c.m_IP = "127.0.0.1";
				c.m_Port = _ServerPort;
				c.TryOnline = true;
				c.__TestLogin = false;
				c.__Test_Midavik = false;
				c.__Test_Miremex = false;
				c.m_Language_OnEditor = eLanguage.English;
				c.______Log______ = _o.m_LogLevel;
				c._Log_Packet = _o.m_LogLevel > 0;
			}),
			UiRoot(
				new SceneObject("ui_balloon"),
				new SceneObject("ui_balloonPhoto")),
			new SceneObject("GameMain").With<GameMain>(),
			new SceneObject("SoundMgr").With<SoundMgr>(),
			new SceneObject("globe_center"),
			new SceneObject("BG"),
			new SceneObject("BGM"),
			new SceneObject("BG_Buildings"),
			new SceneObject("_Guest_"),
		};
	}

	static SceneObject[] Parts(params string[] _Names)
	{
		return Array.ConvertAll(_Names, n => new SceneObject(n));
	}

	static SceneObject[] Chairs(int _Count)
	{
		SceneObject body = new SceneObject("body");
		for (int i = 0; i < _Count; i++) body.m_Children.Add(new SceneObject("chair" + i));
		return new[] { new SceneObject("size", body) };
	}

	static readonly SceneObject[] ShopBalanceBar = Parts("ui_shop_txt_lv", "ui_shop_txt_userCash", "ui_shop_txt_userCoin", "ui_shop_txt_userDp", "ui_shop_txt_userMp", "ui_shop_txt_userRmp");

	/// <summary>
	/// What the game needs of prefabs beyond a blank placeholder: parts it finds by a name that is not the
	/// prefab's own, parts it walks by index, Inspector values. Prefab files are not here; these parts are
	/// added to the blank placeholder, in this order, before the game loads it.
	/// </summary>
	public static readonly KeyValuePair<string, SceneObject[]>[] Prefabs =
	{
		// GameMain.Start takes the camera control from child 0 of the rig; Global finds it as "Main Camera";
		// its RpCam's Inspector names the collision camera.
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/ParentCamera", new[]
		{
			new SceneObject("Main Camera", new SceneObject("CollisionCamera").With<Camera>(c => c.orthographic = true))
				.With<Camera>(c => c.orthographic = true)
				.With<RpCam>(c => c.mCollisionCam = c.transform.Find("CollisionCamera").GetComponent<Camera>()),
		}),
		// The material windows carry the shop's balance bar, found by the shop's names.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_materialTrade", ShopBalanceBar),
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_materialBox", ShopBalanceBar),
		// A cooking table's model is the first child of "size" and holds its chairs (item_i_attribute Special_Count).
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000200", Chairs(2)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000201", Chairs(4)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000202", Chairs(6)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000203", Chairs(6)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000204", Chairs(6)),
	};
}
