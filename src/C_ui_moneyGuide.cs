/*
 * Shows an explanation panel for one kind of in-game currency at a time, with one child object per
 * kind. Initialize looks up the panels and limit labels by name and fills their static texts from
 * string ids, and it must run before Open or Hide, which use those fields. Open hides every panel,
 * then reveals the one matching the requested type and, for four types, formats a limit label from
 * the two numbers passed in. The stored type makes Open act as a toggle: asking again for the type
 * already shown closes the guide through Hide, which clears the type and hides every panel.
 */
using UnityEngine;

public class C_ui_moneyGuide : UiBase {
	/// <summary>
	/// One panel root per guide type; Open reveals at most one of them and NotShowAll hides all of
	/// them.
	/// </summary>
	private GameObject	m_ui_moneyGuide_bt_cash;
	private GameObject	m_ui_moneyGuide_bt_coin;
	private GameObject	m_ui_moneyGuide_bt_coop;
	private GameObject	m_ui_moneyGuide_bt_exp;
	private GameObject	m_ui_moneyGuide_bt_herat;
	private GameObject	m_ui_moneyGuide_bt_mp;
	private GameObject	m_ui_moneyGuide_bt_sw;
	private GameObject	m_ui_moneyGuide_bt_newMepa;

	/// <summary>
	/// Labels that Open fills with a formatted limit line; only these four guide types show one.
	/// </summary>
	private	UILabel	m_ui_moneyGuide_exp_txt_limit;	// mstring_common_id : 320
	private	UILabel	m_ui_moneyGuide_mp_txt_limit;	// mstring_common_id : 321
	private	UILabel	m_ui_moneyGuide_sw_txt_limit;	// mstring_common_id : 322
	private	UILabel	m_ui_moneyGuide_coop_txt_limit;	// mstring_common_id : 323

	/// <summary>
	/// Guide type currently shown, or None_GuideType when nothing is; Open compares against it to
	/// decide whether to toggle closed.
	/// </summary>
	private CDefine.MoneyGuideTypeEnum m_GuideType = CDefine.MoneyGuideTypeEnum.None_GuideType;

	/// <summary>
	/// Must run before Open, NotShowAll or Hide, since they use the fields found here.
	/// GameObject.Find returns null for a name it cannot find among active objects, and the four
	/// label lookups then fail on GetComponent, so those objects must exist and be active at this
	/// point.
	/// </summary>
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_ui_moneyGuide_bt_cash = GameObject.Find("ui_moneyGuide_bt_cash");
		m_ui_moneyGuide_bt_coin = GameObject.Find("ui_moneyGuide_bt_coin");
		m_ui_moneyGuide_bt_coop = GameObject.Find("ui_moneyGuide_bt_coop");

		m_ui_moneyGuide_bt_exp = GameObject.Find("ui_moneyGuide_bt_exp");
		m_ui_moneyGuide_bt_herat = GameObject.Find("ui_moneyGuide_bt_herat");
		m_ui_moneyGuide_bt_mp = GameObject.Find("ui_moneyGuide_bt_mp");
		m_ui_moneyGuide_bt_sw = GameObject.Find("ui_moneyGuide_bt_sw");
		// The NewMepa panel is looked up under the rmp name, matching the rmp texts set at the end
		// of this method.
		m_ui_moneyGuide_bt_newMepa = GameObject.Find("ui_moneyGuide_bt_rmp");

		m_ui_moneyGuide_exp_txt_limit = GameObject.Find("ui_moneyGuide_exp_txt_limit").GetComponent<UILabel>();
		m_ui_moneyGuide_mp_txt_limit = GameObject.Find("ui_moneyGuide_mp_txt_limit").GetComponent<UILabel>();
		m_ui_moneyGuide_sw_txt_limit = GameObject.Find("ui_moneyGuide_sw_txt_limit").GetComponent<UILabel>();
		m_ui_moneyGuide_coop_txt_limit = GameObject.Find("ui_moneyGuide_coop_txt_limit").GetComponent<UILabel>();

		#region 정보열람 관련 문자열
		// Each call hands a child name and a string id to Initialize_text. Some ids repeat across
		// panels, such as 70000632 for both coop and sw imgText0, so those two show the same
		// entry.
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_imgText0", 70000632);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_imgText1", 70000633);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_noticeData", 70000651);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_noticeTitle", 70000647);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_rewardData", 70000652);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_rewardTitle", 70000644);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_subData", 70000653);
		Initialize_text(m_pGO, "ui_moneyGuide_coop_txt_title", 70000622);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_imgText0", 70000648);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_imgText1", 70000649);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_rewardTitle", 70000650);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_subData", 70000654);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_title", 70000655);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_imgText0", 70000632);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_imgText1", 70000656);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_rewardData", 70000657);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_rewardTitle", 70000644);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_subData", 70000658);
		Initialize_text(m_pGO, "ui_moneyGuide_sw_txt_title", 70000623);
		Initialize_text(m_pGO, "ui_moneyGuide_cash_txt_imgText0", 70000659);
		Initialize_text(m_pGO, "ui_moneyGuide_cash_txt_imgText1", 70000660);
		Initialize_text(m_pGO, "ui_moneyGuide_cash_txt_rewardTitle", 70000661);
		Initialize_text(m_pGO, "ui_moneyGuide_cash_txt_subData", 70000662);
		Initialize_text(m_pGO, "ui_moneyGuide_cash_txt_title", 73000086);
		Initialize_text(m_pGO, "ui_moneyGuide_coin_txt_imgText0", 70000663);
		Initialize_text(m_pGO, "ui_moneyGuide_coin_txt_imgText1", 70000664);
		Initialize_text(m_pGO, "ui_moneyGuide_coin_txt_rewardTitle", 70000665);
		Initialize_text(m_pGO, "ui_moneyGuide_coin_txt_subData", 70000666);
		Initialize_text(m_pGO, "ui_moneyGuide_coin_txt_title", 73000085);
		Initialize_text(m_pGO, "ui_moneyGuide_herat_txt_imgText0", 70000667);
		Initialize_text(m_pGO, "ui_moneyGuide_herat_txt_imgText1", 70000668);
		Initialize_text(m_pGO, "ui_moneyGuide_herat_txt_rewardTitle", 70000669);
		Initialize_text(m_pGO, "ui_moneyGuide_herat_txt_subData", 70000670);
		Initialize_text(m_pGO, "ui_moneyGuide_herat_txt_title", 70000493);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_imgText0", 70000671);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_imgText1", 70000672);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_imgText2", 70000673);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_rewardTitle0", 70000674);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_rewardTitle1", 70000675);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_subData", 70000676);
		Initialize_text(m_pGO, "ui_moneyGuide_mp_txt_title", 73000087);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_title1", 70000707);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_subData1", 70000708);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_rewardTitle1", 70000709);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_imgText3", 70000710);
		Initialize_text(m_pGO, "ui_moneyGuide_exp_txt_imgText2", 70000711);
		#endregion

		#region 메가MP 추가 문자열
		Initialize_text(m_pGO, "ui_moneyGuide_rmp_txt_imgText0", 70000888);
		Initialize_text(m_pGO, "ui_moneyGuide_rmp_txt_imgText1", 70000889);
		Initialize_text(m_pGO, "ui_moneyGuide_rmp_txt_rewardTitle", 70000887);
		Initialize_text(m_pGO, "ui_moneyGuide_rmp_txt_subData", 70000886);
		Initialize_text(m_pGO, "ui_moneyGuide_rmp_txt_title", 70000885);
		#endregion
	}

	/// <summary>
	/// Hides every guide panel through ObjLoader.SetLayer_Not_Render. Open calls it first so that
	/// switching types never leaves the previous panel showing.
	/// </summary>
	private void NotShowAll()
	{
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_cash);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_coin);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_coop);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_exp);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_herat);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_mp);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_sw);
		ObjLoader.SetLayer_Not_Render(m_ui_moneyGuide_bt_newMepa);
	}

	public void Open(CDefine.MoneyGuideTypeEnum GuideType, int TypeA, int TypeB)
	{
		// Toggle: a second Open with the type already shown closes the guide. For example,
		// Open(Exp, 3, 5) shows the exp panel, and calling Open(Exp, ...) again hides it and
		// resets the type. Calling with None_GuideType while nothing is open also lands here and
		// just hides.
		if (m_GuideType == GuideType)
		{
			m_GuideType = CDefine.MoneyGuideTypeEnum.None_GuideType;
			Hide();
			return;
		}

		// Recorded before the switch, so a type without a case still becomes current while every
		// panel stays hidden.
		m_GuideType = GuideType;

		NotShowAll();
		switch (GuideType)
		{
		case CDefine.MoneyGuideTypeEnum.Exp_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_exp);
			// Exp and MagicPowder put both TypeA and TypeB into the format string from the string
			// table, so TypeA 3 and TypeB 5 fill {0} with 3 and {1} with 5.
			m_ui_moneyGuide_exp_txt_limit.text = string.Format(csvLoader.m_string_common.GetName(70000320), TypeA, TypeB);
			break;
		case CDefine.MoneyGuideTypeEnum.Gold_GuideType :
			 ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_coin);
			break;
		case CDefine.MoneyGuideTypeEnum.Candy_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_cash);
			break;
		case CDefine.MoneyGuideTypeEnum.Heart_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_herat);
			break;
		case CDefine.MoneyGuideTypeEnum.MagicPowder_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_mp);
			m_ui_moneyGuide_mp_txt_limit.text = string.Format(csvLoader.m_string_common.GetName(70000321), TypeA, TypeB);
			break;
		case CDefine.MoneyGuideTypeEnum.SweatSuger_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_sw);
			// SweatSuger and Coop pass only TypeA, so TypeB is ignored for them; Gold, Candy,
			// Heart and NewMepa write no limit text at all.
			m_ui_moneyGuide_sw_txt_limit.text = string.Format(csvLoader.m_string_common.GetName(70000322), TypeA);
			break;
		case CDefine.MoneyGuideTypeEnum.Coop_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_coop);
			m_ui_moneyGuide_coop_txt_limit.text = string.Format(csvLoader.m_string_common.GetName(70000323), TypeA);
			break;
		case CDefine.MoneyGuideTypeEnum.NewMepa_GuideType :
			ObjLoader.SetLayer_UI(m_ui_moneyGuide_bt_newMepa);
			break;
		}
	}

	/// <summary>
	/// Besides the base hiding, clears the current type so the next Open of any type shows that
	/// type instead of toggling, then hides all panels.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		m_GuideType = CDefine.MoneyGuideTypeEnum.None_GuideType;
		NotShowAll();
	}
}
