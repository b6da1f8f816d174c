using UnityEngine;

/// <summary>
/// A heart carried by a guest, shown as a balloon icon over its head. In the own house it is a
/// heart a friend left (get_heart): a tap collects it. In a friend's house it is a heart the
/// player may leave (give_heart): a tap gives it. HGMgr owns the hearts and passes the server's
/// answer back through Receive.
/// </summary>
public class HG
{
	public enum eState
	{
		get_heart,		// left by a friend, waiting in the own house
		give_heart,		// to give, in a friend's house
		finish,			// collected or given; HGMgr drops it
	}
	public eState m_State;

	public int m_UKey;			// heart key (own house) or npc key (friend's house)
	public int m_FriendUKey;	// the friend who left it, or whose house it is
	public Guest m_Guest;

	GameObject m_GO_Icon = null;
	Transform m_Trans_Icon = null;
	float m_Backup_IconZ;
	bool m_IsSent = false;

	public void Initialize(int _UKey, int _FriendUKey, eState _State, Guest _pGuest)
	{
		m_UKey = _UKey;
		m_FriendUKey = _FriendUKey;
		m_State = _State;
		m_IsSent = false;

		m_Guest = _pGuest;
		m_Guest.m_NeedUpdateUIPos = true;
		m_Guest.m_IsWorking = true;		// one guest carries one event at a time

		// The icon's button name is its prefab name, which picks the Click_HG handler.
		string _Name = (_State == eState.get_heart) ? "ui_icon_heart" : "ui_icon_heart_friend";
		Transform _Parent = Global.Get_BalloonUI_Parent(false);
		m_GO_Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/", _Name, _Parent);
		m_Trans_Icon = m_GO_Icon.transform;
		m_Backup_IconZ = _Parent.position.z + (-0.009f * (m_UKey % 100));

		m_GO_Icon.AddComponent("Click_HG");
		Click_HG _Click = m_GO_Icon.GetComponent<Click_HG>();
		_Click.m_HG = this;

		Show(Global.Get_BalloonUI_Dp_by_User());
	}

	public void Release()
	{
		ObjLoader.Destroy(m_GO_Icon);
		m_GO_Icon = null;
		m_Trans_Icon = null;

		if (m_Guest != null)
		{
			m_Guest.m_IsWorking = false;
			m_Guest.m_NeedUpdateUIPos = false;
		}
		m_Guest = null;
	}

	/// <summary>
	/// Keeps the icon over the walking guest.
	/// </summary>
	public void Update(float _delta)
	{
		if (m_State == eState.finish || m_Guest == null || m_Trans_Icon == null)
		{
			return;
		}

		m_Guest.Refresh_UIPos();
		Vector3 _Pos = m_Guest.m_vUIPos;
		_Pos.z = m_Backup_IconZ;
		m_Trans_Icon.position = _Pos;
	}

	public void Show(bool _Is)
	{
		if (_Is && m_State != eState.finish)
		{
			ObjLoader.SetLayer_UI(m_GO_Icon);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_GO_Icon);
		}
	}

	/// <summary>
	/// Asks the server to collect or give this heart; one request per heart.
	/// </summary>
	public void Click()
	{
		if (m_State == eState.finish || m_IsSent)
		{
			return;
		}
		m_IsSent = true;

		if (m_State == eState.get_heart)
		{
			PK_CM_GET_HEART_FROM_FRIEND _Packet = new PK_CM_GET_HEART_FROM_FRIEND();
			_Packet.iHeartKey = m_UKey;
			_Packet.iFriendUKey = m_FriendUKey;
			_Packet.iNpcKey = m_UKey;
			_Packet.Send();
		}
		else
		{
			PK_CM_GIVE_HEART_FRIEND _Packet = new PK_CM_GIVE_HEART_FRIEND();
			_Packet.iFriendUKey = m_FriendUKey;
			_Packet.iNpcKey = m_UKey;
			_Packet.byNpcCount = 1;
			_Packet.Send();
		}

		UiMain.Show_Loading(true);
	}

	/// <summary>
	/// The server's answer: the heart point change flies to the counter and the heart is done.
	/// </summary>
	public void Receive(int _DiffHeart)
	{
		m_State = eState.finish;
		Show(false);

		if (_DiffHeart != 0)
		{
			GetEffectMgr.Create_FlyingEffect_2(m_UKey, eDbType.EventGuest, _DiffHeart, eGetEffectType.Heart);
		}
	}
}
