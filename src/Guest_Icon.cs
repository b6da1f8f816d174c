using UnityEngine;

/// <summary>
/// Quest balloon over a special NPC: "!" when the NPC has a quest to give, "..." while its quest
/// is in progress, nothing otherwise. A tap on it goes to the NPC's Click (UI_L_Quest).
/// </summary>
public class Guest_Icon
{
	public enum QuestState
	{
		Quest_None,
		Quest_Have,
		Quest_Ing,
	}
	public QuestState m_State = QuestState.Quest_None;

	GameObject m_GO = null;
	Transform m_Trans = null;
	UISprite m_Spr = null;
	float m_BackupZ;
	bool m_IsShow = false;

	public void Create(Guest _pGuest)
	{
		Transform _Parent = Global.Get_BalloonUI_Parent(false);
		m_GO = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_manager", _Parent);
		m_Trans = m_GO.transform;
		m_Spr = Util.FindChild(m_GO, "ui_icon_img_manager").GetComponent<UISprite>();
		m_BackupZ = _Parent.position.z - 0.009f;

		m_GO.AddComponent("UI_L_Quest");
		UI_L_Quest _Area = m_GO.GetComponent<UI_L_Quest>();
		_Area.m_pGuest = _pGuest;

		SetState(QuestState.Quest_None);
	}

	public void SetState(QuestState _State)
	{
		m_State = _State;

		switch (_State)
		{
		case QuestState.Quest_Have:
			m_Spr.spriteName = "balloon_icon_quest";
			break;
		case QuestState.Quest_Ing:
			m_Spr.spriteName = "balloon_icon_questIng";
			break;
		}
		Show(m_IsShow);
	}

	/// <summary>
	/// Shown only while the NPC is shown, it has a quest state and balloons are on.
	/// </summary>
	public void Show(bool _Is)
	{
		m_IsShow = _Is;

		bool _Visible = _Is && m_State != QuestState.Quest_None && Global.Get_BalloonUI_Dp_by_User();
		ObjLoader.Show_UI(m_GO, _Visible);
	}

	/// <summary>
	/// Puts the balloon just above _UIPos, the NPC's head in UI space.
	/// </summary>
	public void Refresh_Pos(Vector3 _UIPos)
	{
		_UIPos.y += 0.2f;
		_UIPos.z = m_BackupZ;
		m_Trans.position = _UIPos;
	}

	public void Release()
	{
		ObjLoader.Destroy(m_GO);
		m_GO = null;
	}
}
