/*
 * Recipe info popup for one chef's cook slot. Popup fills in the icon, name and description, three
 * grade rows with bonus and lock state, and the experience toward the next grade. It also shows
 * the pass cost and the materials that can be obtained at the current grade. Grades run from 0 to
 * 3, and from grade 3 up the progress bar and cost are hidden. The cash button checks candy
 * against the pass cost and, on a yes answer, sends the pass request with the chef, slot and grade
 * that Popup saved.
 */
using UnityEngine;

public class C_ui_infoRecipe : UiBase
{
	public enum eUS { icon_cook = 0, icon_data0, icon_data1, icon_data2, Max}

	#region MEMBER_VARIABLES
	UISprite[] m_SpriteList = new UISprite[(int)eUS.Max];
	UILabel m_Label_Title;
	UILabel m_Label_Desc;

	/// <summary>
	/// Popup sets this, and the cash button and its confirm callback read it, so Popup must run
	/// before either of them.
	/// </summary>
	RecipeData m_pRecipeData;

	UILabel m_Label_Cost;
	
	GameObject m_GO_Pass_Button;
	byte m_Chef_ID;
	byte m_Cook_Index;

	
	/// <summary>
	/// One entry per grade row 0 to 2, matching the first three grade records read from the recipe
	/// attributes.
	/// </summary>
	GameObject[] m_GO_Lock = new GameObject[3];
	UISlider[] m_Slider_Star = new UISlider[3];
	UILabel[] m_Label_Reward = new UILabel[3];
	UILabel[] m_Label_Effect = new UILabel[3];

	UISlider m_Progress;
	UILabel m_Label_Exp;

	UISprite[] m_Spr_Material = new UISprite[CDefine._Max_Obtain_Material];

	Animation m_Ani;
	#endregion
	
	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_GO_Pass_Button = Util.FindChild(m_pGO, "ui_infoRecipe_bt_cash");
		
		m_Progress = Util.FindChild(m_pGO, "ui_infoRecipe_prog_exp").GetComponent<UISlider>();
		m_Label_Exp = Util.FindChild(m_pGO, "ui_infoRecipe_txt_expNum").GetComponent<UILabel>();
		
		for(int i = 0; i < 3; i++)
		{
			m_GO_Lock[i] = Util.FindChild(m_pGO, "ui_infoRecipe_lock" + i);
			m_Label_Reward[i] = Util.FindChild(m_pGO, "ui_infoRecipe_txt_reward" + i).GetComponent<UILabel>();
			m_Slider_Star[i] = Util.FindChild(m_pGO, "ui_infoRecipe_star" + i + "_Progress Bar").GetComponent<UISlider>();
			m_Label_Effect[i] = Util.FindChild(m_pGO, "ui_infoRecipe_txt_data" + i).GetComponent<UILabel>();
		}

		m_SpriteList[(int)eUS.icon_cook] = GameObject.Find("ui_infoRecipe_icon_cook").GetComponent<UISprite>();

		m_SpriteList[(int)eUS.icon_data0] = GameObject.Find("ui_infoRecipe_icon_data0").GetComponent<UISprite>();
		m_SpriteList[(int)eUS.icon_data1] = GameObject.Find("ui_infoRecipe_icon_data1").GetComponent<UISprite>();
		m_SpriteList[(int)eUS.icon_data2] = GameObject.Find("ui_infoRecipe_icon_data2").GetComponent<UISprite>();
		m_Ani = m_pGO.animation;
		m_Label_Title = Util.FindChild(m_pGO, "ui_infoRecipe_txt_title").GetComponent<UILabel>();
		m_Label_Desc = Util.FindChild(m_pGO, "ui_infoRecipe_txt_data").GetComponent<UILabel>();
		m_Label_Cost = Util.FindChild(m_pGO, "ui_infoRecipe_txt_cash").GetComponent<UILabel>();


		Initialize_text(m_pGO, "ui_infoRecipe_txt_cashText", 70000581);
		for(int i = 0; i<3; i++)
		{
			Initialize_text(m_pGO, "ui_infoRecipe_txt_dataTitle" + i, 70000582);
			Initialize_text(m_pGO, "ui_infoRecipe_txt_rewardTitle" + i, 70000583);
		}
		Initialize_text(m_pGO, "ui_infoRecipe_txt_title1", 70000893);


		for(int i=0; i<CDefine._Max_Obtain_Material; i++)
		{
			m_Spr_Material[i] =  Util.FindChild(m_pGO, "material_" + i).GetComponent<UISprite>();
		}

	}

	private void Refresh_Lock_Img(RecipeData _pRecipeData)
	{
		for(int i=0; i<3; i++)
		{


			// A row is unlocked when its index is below the grade. For example, grade 1 hides lock
			// 0 and shows locks 1 and 2, playing their animation.
			if(i < _pRecipeData.m_Grade)
			{
				ObjLoader.Show_UI(m_GO_Lock[i], false);
			}
			else
			{
				ObjLoader.Show_UI(m_GO_Lock[i], true);
				m_GO_Lock[i].animation.Play( "ui_infoRecipe_lock1");
			}
		}
	}

	public void Popup(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		m_Ani.Play("ui_popupOpen");

		ChefData _pChef = RecipeMgr.Get_Chef_by_ID( _Chef_ID);
		m_pRecipeData = _pRecipeData;
		D_cook_attribute._Data pAttr = m_pRecipeData.m_Attr;
		m_Chef_ID = _Chef_ID;
		m_Cook_Index = _cook_Index;

		Util.Log("Info Recipe Popup= \n _Chef_ID=" + _Chef_ID + ", Chef_Title =" + _pChef.m_Name +"\n _cook_Index=" + _cook_Index + ", Cook Title=" + _pRecipeData.m_Attr.Title + "\n cook _Grade=" + _pRecipeData.m_Grade);

		m_SpriteList[(int)eUS.icon_cook].Set(m_pRecipeData.m_ID.ToString());
		m_SpriteList[(int)eUS.icon_data0].Set("quest_icon_gold");
		m_SpriteList[(int)eUS.icon_data1].Set("quest_icon_exp");
		m_SpriteList[(int)eUS.icon_data2].Set("quest_icon_magic");

		m_Label_Title.text = csvLoader.m_string_item.GetData( pAttr.ID).Name;
		m_Label_Desc.text = csvLoader.m_string_item.GetData( pAttr.ID).Desc;

		Refresh_Lock_Img(_pRecipeData);
		for(int i=0; i<3; i++)
		{
			string _txt = string.Empty;

			// The bonus type picks an icon string that goes in front of the value. Type 0 shows
			// the value alone; unknown types are logged and also shown without an icon.
			switch(pAttr._Grade[i].Bonus_Type)
			{
			case 0:					break;
			case 1:	_txt = FIcon._CoinIcon();	break;
			case 2:	_txt = FIcon._CandyIcon();	break;
			case 3:	_txt = FIcon._Cash();		break;
			case 4:	_txt = FIcon._HeartPoint();	break;
			default: Util.LogError( "Bonus_Type Error = " + m_pRecipeData.m_ID ); break;			
			}
			m_Label_Reward[i].text = _txt + pAttr._Grade[i].Bonus_Value.ToString();
			// Star bars fill in fixed steps: 0.33, 0.66 and 0.99 for rows 0 to 2.
			m_Slider_Star[i].sliderValue = 0.33f * (i+1);
			// The effect labels take three table strings with consecutive IDs, one per row.
			m_Label_Effect[i].text = csvLoader.m_string_common.GetName( ( 73000065 + i ));
		}

		if(m_pRecipeData.m_Grade >= 3)
		{
			ObjLoader.Show_UI(m_Progress.gameObject, false);
			ObjLoader.Show_UI(m_Label_Exp.gameObject, false);
			ObjLoader.Show_UI(m_Label_Cost.gameObject, false);
		}
		else
		{
			// m_Exp is total experience, so the upgrade counts of the lower grades are subtracted
			// to get progress within the current grade. Example: at grade 2 with m_Exp 50 and
			// counts 10, 20 and 40, this shows 20/40 and the bar sits at 0.5.
			float _Cur = m_pRecipeData.m_Exp;
			float _Max = pAttr._Grade[(int)m_pRecipeData.m_Grade].Upgrade_Count;
			for(int i=0; i<m_pRecipeData.m_Grade; i++)
			{
				_Cur -= pAttr._Grade[i].Upgrade_Count;
			}
			
			m_Progress.sliderValue = _Cur / _Max;
			m_Label_Exp.text = _Cur.ToString() + "/" + _Max.ToString();
			m_Label_Cost.text = pAttr._Grade[(int)m_pRecipeData.m_Grade].Pass_Value.ToString();

			ObjLoader.Show_UI(m_Progress.gameObject, true);
			ObjLoader.Show_UI(m_Label_Exp.gameObject, true);
			ObjLoader.Show_UI(m_Label_Cost.gameObject, true);
		}

		// The pass button is hidden at max grade or while the chef is locked.
		if(m_pRecipeData.m_Is_Max_Grade|| _pChef.m_IsLock)
		{
			ObjLoader.Show_UI(m_GO_Pass_Button, false);
		}
		else
		{
			ObjLoader.Show_UI(m_GO_Pass_Button, true);
		}

		D_material_p_attribute._Data _pMaterial_p_attribute = null;
		short m_Material_p_ID = 0;
		// The material row depends on the grade: grades 0 to 2 use Probability_ID at that index,
		// and any grade from 3 up uses index 3.
		if(_pRecipeData.m_Grade >= 3)	m_Material_p_ID = pAttr.Probability_ID[3];
		else if(_pRecipeData.m_Grade >=2)m_Material_p_ID = pAttr.Probability_ID[2];
		else if(_pRecipeData.m_Grade >=1)m_Material_p_ID = pAttr.Probability_ID[1];
		else							 m_Material_p_ID = pAttr.Probability_ID[0];

		_pMaterial_p_attribute = csvLoader.m_material_p_attribute.GetData( m_Material_p_ID);


		for(int i=0; i<CDefine._Max_Obtain_Material; i++)
		{
			m_Spr_Material[i].Set( _pMaterial_p_attribute.Material_ID[i].ToString());
		}

	}
		
	public void Pass_Slot(byte _index)
	{
		Util.Log("@ === @  Pass Slot = " + _index);
		
		// Only slots 1 to 3 are accepted; slot n shows lock n-1 and plays its lock0 animation.
		if(_index < 1)
			return;
		else if(_index > 3)
			return;
		
		ObjLoader.Show_UI(m_GO_Lock[_index-1], true);
		m_GO_Lock[_index-1].animation.Play("ui_infoRecipe_lock0");
	}
	#endregion

	void __CallBack_Pass_Cook_Grade( bool _Is)
	{
		// The pass request is sent only on a yes answer.
		if(!_Is)
			return;
		
		RecipeMgr.Send_Pass_Recipe_Grade( m_Chef_ID, m_Cook_Index, m_pRecipeData.m_Grade);
	}
	
	#region OTHER_FUNCTION
	public void ui_infoRecipe_bt_cash()
	{
		// The popup is hidden before any check runs, so it ends up closed whatever happens next.
		UiMain.Show( eUI.Info_Recipe, false);
		
		int _CurGrade = m_pRecipeData.m_Grade;
		if(_CurGrade >= 3)
			return;
		
		int _Cur_Candy = Global.m_MyInfo.GetCandy();
		int _Max_Candy = m_pRecipeData.m_Attr._Grade[_CurGrade].Pass_Value;
		
		// A positive gap is the candy still needed. For example, a cost of 30 with 12 candy gives
		// 18, which opens the not-enough popup; a gap of zero or less goes on to the confirmation.
		int _Gap = _Max_Candy - _Cur_Candy;
		
		Util.Log("Info Check Candy =\n _CurGrade = " + _CurGrade + "\n _Cur /_Max= " + _Cur_Candy + "/" + _Max_Candy + "\n _Gap = " + _Gap);
		
		
		if(_Gap > 0)
		{
			MsgBox.Popup_NotEnough_Candy(_Gap);
			return;
		}

		string _msg = string.Format(csvLoader.m_string_common.GetName(73000117), _Max_Candy);
		MsgBox.Popup(_msg, ePopupStyle.YesNo, __CallBack_Pass_Cook_Grade);
	}
	
	public void ui_infoRecipe_bt_end()
	{
		Hide();
	}
	#endregion
}
