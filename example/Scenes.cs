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
	/// children and components (a part named like the prefab is the prefab's own root).</summary>
	public void AddTo(GameObject _Prefab)
	{
		GameObject go = m_Name == _Prefab.name ? _Prefab : _Prefab.transform.Find(m_Name).gameObject;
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

	/// <summary>The folders of the developers' project (the editor's working directory) the editor code writes
	/// to: the save folder (SaveMgr, Util.SetFilePath) and the code generators' output folders.</summary>
	public static readonly string[] ProjectFolders =
	{
		"Assets/MT",
		"Assets/SourceCode/Network/Network_Structs/__SAMPLE",
		"Assets/SourceCode/Ui/_using",
		"Assets/SourceCode/Ui/_using_x",
	};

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
					new SceneObject("ui_login_txt_id").With<UILabel>().With<UIInput>(c => c.label = c.GetComponent<UILabel>()),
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
	/// server stand-in too (the run's options may set more of them). In the editor the scene also holds the
	/// developers' tools.</summary>
	public static SceneObject[] GameMain(GameHost.Options _o, int _ServerPort)
	{
		SceneObject[] scene =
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
				foreach (KeyValuePair<string, string> v in _o.m_GameInfo) Inspector(c, v.Key, v.Value);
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
			// The ground the finger drags a building over in edit mode (layer ClickArea): the whole tile
			// grid (16 floors of 7 tiles of 0.1 from the origin towards +x and -z), just under the buildings.
			new SceneObject("ClickArea").With<BoxCollider>(c =>
			{
				c.gameObject.layer = (int)GarmeDex.Define.eGameLayerMask.ClickArea;
				c.center = new Vector3(5.6f, -0.01f, -5.6f);
				c.size = new Vector3(11.2f, 0.01f, 11.2f);
			}),
			new SceneObject("_Guest_"),
		};
		return _o.m_Editor ? Concat(scene, EditorTools()) : scene;
	}

	/// <summary>The tools the developers keep in the editor's GameMain scene: the notice broadcaster (its
	/// delays), the packet class generator, and the UI code generator pointed at a window (the login window).</summary>
	static SceneObject[] EditorTools()
	{
		return new[]
		{
			new SceneObject("Notice_to_all_Users").With<Notice_to_all_Users>(c => c.Msg_sec = new[] { 1f, 5f, 5f }),
			new SceneObject("Tool_Packet_Converter").With<Tool_Packet_Converter>(),
			new SceneObject("Tool_UI_Util",
				new SceneObject("ui_login",
					new SceneObject("ui_login_txt_id").With<UILabel>(),
					new SceneObject("ui_login_bt_login").With<UIButton>().With<UIButtonMessage>(),
					new SceneObject("ui_login_img_bg").With<UISprite>(),
					new SceneObject("ui_login_img_icon").With<UISprite>()))
				.With<Tool_UI_Util>(c => c.m_Ui = c.transform.Find("ui_login").gameObject),
		};
	}

	static SceneObject[] Concat(SceneObject[] _a, SceneObject[] _b)
	{
		SceneObject[] r = new SceneObject[_a.Length + _b.Length];
		_a.CopyTo(r, 0);
		_b.CopyTo(r, _a.Length);
		return r;
	}

	/// <summary>Sets a public field of the component from its text, as the Inspector does.</summary>
	static void Inspector(Component _c, string _Field, string _Value)
	{
		System.Reflection.FieldInfo f = _c.GetType().GetField(_Field);
		if (f == null) throw new ArgumentException(_c.GetType().Name + " has no field " + _Field);
		f.SetValue(_c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, _Value) : Convert.ChangeType(_Value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
	}

	static SceneObject TermsBox(string _Name)
	{
		return new SceneObject(_Name)
			.With<UICheckbox>(c => c.startsChecked = false)
			.With<UIButtonMessage>(c =>
			{
				c.target = c.transform.parent.gameObject;
				c.functionName = _Name;
			});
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

	/// <summary>A building's model (3D_data/Prefab/_Building/id): the animated body is the first child of "size"
	/// (BuildingType), and the root carries the collider a tap or an edit drag finds it by: a floor a flat box
	/// over its 7 x 7 tiles, any other building a box over its middle tile.</summary>
	static KeyValuePair<string, SceneObject[]> Model(string _Id, bool _Floor = false)
	{
		float size = _Floor ? 0.7f : 0.1f, height = _Floor ? 0.02f : 0.2f;
		return new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/" + _Id, new[]
		{
			new SceneObject("size", new SceneObject("body").With<Animation>()),
			new SceneObject(_Id).With<BoxCollider>(c =>
			{
				c.center = new Vector3(0f, height / 2, 0f);
				c.size = new Vector3(size, height, size);
			}),
		});
	}

	/// <summary>The ten cards of the card draw, each with its two iTween moves: "start", the shuffle, and the move
	/// to the centre; their ends are sent to the window (OnPlayingFinished, OnArrivingCenter).</summary>
	static SceneObject[] GotchaCards()
	{
		SceneObject[] cards = new SceneObject[10];
		for (int i = 0; i < cards.Length; i++)
			cards[i] = new SceneObject("ui_gotchaPlay_img_move" + i)
				.With<iTweenEvent>(c =>
				{
					c.tweenName = "start";
					c.oncomplete = "OnPlayingFinished";
					c.oncompletetarget = c.transform.root.gameObject;
				})
				.With<iTweenEvent>(c =>
				{
					c.tweenName = "center";
					c.oncomplete = "OnArrivingCenter";
					c.oncompletetarget = c.transform.root.gameObject;
				});
		return cards;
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
				.With<Camera>(c =>
				{
					// Straight down on the globe's centre (tile 56,56 at x 5.6, z -5.6) from the rig at (8, 0, -8):
					// screen right is +x, screen up is +z.
					c.orthographic = true;
					c.transform.localPosition = new Vector3(-2.4f, 10f, 2.4f);
					c.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
					// Where the opening's camera_in clips leave the view (they are not played here): the size
					// CameraControl sets when it cuts them short (with the game's log on), so the view is the
					// same at every log level.
					c.orthographicSize = 1.2f;
				})
				.With<RpCam>(c => c.mCollisionCam = c.transform.Find("CollisionCamera").GetComponent<Camera>()),
		}),
		// The material windows carry the shop's balance bar, found by the shop's names.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_materialTrade", ShopBalanceBar),
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_materialBox", ShopBalanceBar),
		// The social window holds the profile and friend-list parts its tabs find by name; the profile text
		// is typed into the talk field, whose label shows it (UIInput.label); the rose count, found again
		// at each profile, is on the list part shown for every profile.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/4_social/ui_social", new[]
		{
			new SceneObject("ui_socialInfo", new SceneObject("ui_socialInfo_bt_talk", new SceneObject("ui_socialInfo_bt_talkSprit").With<UILabel>())
				.With<UIInput>(c => c.label = c.transform.Find("ui_socialInfo_bt_talkSprit").GetComponent<UILabel>())),
			new SceneObject("ui_socialInfoF"),
			new SceneObject("ui_socialFList", new SceneObject("ui_socialInfo_txt_gameInfoRose").With<UILabel>()),
		}),
		// The options tab's help popup holds its text (version and id), found from the tab.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/4_social/ui_socialOptionPopup", Parts("ui_socialOptionPopup_img_txt")),
		// The guides' sections hold their texts (shown and hidden with the section).
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/1_common/ui_moneyGuide", new[]
		{
			new SceneObject("ui_moneyGuide_bt_exp", Parts("ui_moneyGuide_exp_txt_title", "ui_moneyGuide_exp_txt_limit")),
			new SceneObject("ui_moneyGuide_bt_coin", Parts("ui_moneyGuide_coin_txt_title")),
		}),
		// The terms window (Korean fast login): its two boxes start unticked and tell the window (C_ui_provision).
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_provision", new[] { TermsBox("ui_provision_bt_0"), TermsBox("ui_provision_bt_1") }),
		// The buy-loading window finds its message by a name that is not the prefab's own.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/1_common/ui_loading_serverBuy", Parts("ui_serverBuy_txt_txt")),
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/0_panel/ui_gotchaPlay", GotchaCards()),
		// The level-up popup's cross-promotion box starts unticked and tells the popup (C_ui_lvUpPopup.On_CheckList).
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/1_common/ui_lvUpPopup", new[]
		{
			new SceneObject("ui_lvUpPopup_bt_check").With<UICheckbox>(c =>
			{
				c.startsChecked = false;
				c.eventReceiver = c.transform.parent.gameObject;
				c.functionName = "On_CheckList";
			}),
		}),
		// A rose of the rose window sends its item (functionParam, set by C_ui_roseGive) to shop_data_event.
		new KeyValuePair<string, SceneObject[]>("UI_data/0_prefab/3_scroll/ui_roseGive_scroll_bt", new[]
		{
			new SceneObject("ui_roseGive_scroll_bt").With<UIButtonMessage>(c => c.functionName = "shop_data_event"),
		}),
		// A cooking table's model is the first child of "size" and holds its chairs (item_i_attribute Special_Count).
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000200", Chairs(2)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000201", Chairs(4)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000202", Chairs(6)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000203", Chairs(6)),
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Building/30000204", Chairs(6)),
		// The buildings of item_i_attribute: floors, then walls, objects, coop objects, cooking tables, chef stores.
		Model("30000000", true), Model("30000001", true), Model("30000002", true), Model("30000100", true),
		Model("30000020"), Model("30000021"),
		Model("30000005"), Model("30000040"), Model("30000041"), Model("30000042"), Model("30000043"), Model("30000057"), Model("30000060"), Model("30000094"),
		Model("30000009"), Model("30000010"), Model("30000300"),
		Model("30000200"), Model("30000201"), Model("30000202"), Model("30000203"), Model("30000204"),
		Model("30000900"), Model("30000901"),
		// A friend's gift box (BonusBoxMgr) is a building too.
		Model("BonusBox"),
		// The manager NPC's model (3D_data/Prefab/_Cha/10000000) carries the collider a tap finds him by, on its root.
		new KeyValuePair<string, SceneObject[]>("3D_data/Prefab/_Cha/10000000", new[]
		{
			new SceneObject("10000000").With<BoxCollider>(c =>
			{
				c.center = new Vector3(0f, 0.1f, 0f);
				c.size = new Vector3(0.15f, 0.2f, 0.15f);
			}),
		}),
	};
}
