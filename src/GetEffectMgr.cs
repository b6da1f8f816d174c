/*
 * Owns the active pickup effects and their text popups, advancing both lists each frame through
 * Update and releasing entries that reach End. Create_1 makes an effect in the Happen state after
 * refreshing the per-type destinations from the UI. A later Create_FlyingEffect_2 with the same
 * key and db type sends every matching effect flying and adds one text popup at the last match's
 * origin. The Create_On_Center helpers do both steps at the screen's centre tile, using
 * m_UKey_For_DP as a key that advances after each use.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GetEffectMgr
{
	private static Camera m_pUiCam = null;

	public static Vector3 m_Dest_Heart;
	public static Vector3 m_Dest_Coin;
	public static Vector3 m_Dest_Candy;
	public static Vector3 m_Dest_MP;
	public static Vector3 m_Dest_Exp;
	public static Vector3 m_Dest_Red_MP;

	public static Vector3 m_Dest_Tool;
	public static Vector3 m_Dest_Ingredient;

	public static Vector3 m_Dest_Rose_Friend;
	public static Vector3 m_Dest_Rose_Me;

	private static List<GetEffect> m_List = new List<GetEffect>();
	private static List<GetEffect_Text> m_ListText = new List<GetEffect_Text>();


	/// <summary>
	/// Advances by one only when a centre call actually created something.
	/// </summary>
	public static int m_UKey_For_DP = 10000; //센터에 재화올라갈때 키값[미션 중복안되게끔]

	public static void Initialize()
	{
		m_pUiCam = Global.GetUICamera();
	}

	public static void Refresh_Ani(eGetEffectType _type)
	{	
	}

	/// <summary>
	/// Scratch origin shared by the Create_FlyingEffect_2 overloads; it holds the origin of the
	/// last matching effect and keeps its old value when nothing matches.
	/// </summary>
	public static Vector3 m_vOriginPos_forText = new Vector3(0, 0, 0);


	///////////////////////////////////////////////////////////////////
	
	static C_ui_userInfo0 pUI_Home = null;
	/// <summary>
	/// These panels are looked up once on first use and then reused; the home pair serves the case
	/// where Global.Get_IsMyHouse is true and the other pair serves every other case.
	/// </summary>
	static C_ui_mainBt1 pUI_MainBt1 = null;
	static C_ui_userInfo1 pUI_Userinfo1 = null;
	static C_ui_mainBt0 pUI_MainBt0 = null;

	/// <summary>
	/// In the player's own house each currency gets its own slot, read from the user-info panel's
	/// m_vDest by fixed index; roses fly to the coin slot, and tools and ingredients fly to the
	/// main-button panel. Elsewhere everything flies to one point on the main-button panel except
	/// Rose_To_Friend, which uses the user-info panel's point. Each panel refreshes its positions
	/// before they are read.
	/// </summary>
	public static void Refresh_Destination()
	{
		if(Global.Get_IsMyHouse())
		{
			if (pUI_Home == null)
				pUI_Home = (C_ui_userInfo0)UiMain.Get(eUI.UserInfo0);

			pUI_Home.Refresh_DestinationPos();

			m_Dest_Coin = pUI_Home.m_vDest[0];
			m_Dest_Candy = pUI_Home.m_vDest[1];
			m_Dest_Heart = pUI_Home.m_vDest[2];
			m_Dest_MP = pUI_Home.m_vDest[3];
			m_Dest_Exp = pUI_Home.m_vDest[4];
			m_Dest_Red_MP = pUI_Home.m_vDest[5];

			m_Dest_Rose_Me = m_Dest_Coin;
			m_Dest_Rose_Friend = m_Dest_Coin;

			if (pUI_MainBt0 == null)
				pUI_MainBt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);

			pUI_MainBt0.Refresh_DestinationPos();

			m_Dest_Tool = pUI_MainBt0.m_vDest[0];
			m_Dest_Ingredient = pUI_MainBt0.m_vDest[1];
		}
		else
		{
			if (pUI_MainBt1 == null)
				pUI_MainBt1 = (C_ui_mainBt1)UiMain.Get(eUI.MainBt1);
			pUI_MainBt1.Refresh_DestinationPos();

			if (pUI_Userinfo1 == null)
				pUI_Userinfo1 = (C_ui_userInfo1)UiMain.Get(eUI.UserInfo1);
			pUI_Userinfo1.Refresh_DestinationPos();

			Vector3 CenterPos = pUI_MainBt1.m_vDestinationPos;
			m_Dest_Ingredient = CenterPos;
			m_Dest_Tool = CenterPos;
			m_Dest_Red_MP = CenterPos;
			m_Dest_Rose_Me = CenterPos;
			m_Dest_Exp = CenterPos;
			m_Dest_MP = CenterPos;
			m_Dest_Heart = CenterPos;
			m_Dest_Candy = CenterPos;
			m_Dest_Coin = CenterPos;
			m_Dest_Rose_Friend = pUI_Userinfo1.m_vDestinationPos;
		}
	}

	/// <summary>
	/// Every overload refreshes destinations before constructing, then adds the effect in Happen;
	/// it stays there until a matching Create_FlyingEffect_2 or Remove moves it on.
	/// </summary>
	public static void Create_1(int _ItemCode, Vector3 _ObjectPos, int _UKey, eDbType _dbType, eGetEffectType _Type)
	{
		Refresh_Destination();

		GetEffect effect = new GetEffect(_ItemCode, _ObjectPos, _UKey, _dbType, _Type, false);
		m_List.Add(effect);
	}

	public static void Create_1(Vector3 _ObjectPos, int _UKey, eDbType _dbType, eGetEffectType _Type, bool _IsBig)
	{
		Refresh_Destination();

		GetEffect effect = new GetEffect(_ObjectPos, _UKey, _dbType, _Type, _IsBig);
		m_List.Add(effect);
	}

	public static void Create_1(Vector3 _ObjectPos, int _UKey, eDbType _dbType, eGetEffectType _Type)
	{
		Refresh_Destination();

		GetEffect effect = new GetEffect(_ObjectPos, _UKey, _dbType, _Type, false);
		m_List.Add(effect);
	}


	/// <summary>
	/// Matches on key and db type only, not effect type, so every effect created under one key
	/// starts flying together, each to its own destination. Only one text popup is made, at the
	/// last match's origin, and none if nothing matches.
	/// </summary>
	public static void Create_FlyingEffect_2(int _UKey, eDbType _dbType, int _value, eGetEffectType _type = eGetEffectType.Coin)
	{
		bool bFoundGetEff = false;

		for(int i = 0; i < m_List.Count; i++)
		{
			GetEffect effect = m_List[i];
			if(effect.m_UKey == _UKey && effect.m_DbType == _dbType)
			{
				bFoundGetEff = true;

				m_vOriginPos_forText = effect.m_OriginPos;
				effect.SetState(eGetEffectState.Waiting_to_Fly);
			}
		}

		//Flying2_Text*******************
		if (bFoundGetEff == true)
			Create_Text_Effect(m_vOriginPos_forText, _value, _type);
	}


	/// <summary>
	/// Matching is the same as above; this overload and the next two differ only in which text
	/// layout they request.
	/// </summary>
	public static void Create_FlyingEffect_2(int _UKey, eDbType _dbType, int _Exp, int _New_Mepa)
	{
		if (Util.IsLoging) Util.Log("@@@@ Exp,DP , Create_FlyingEffect_2 + UKEy= "  + _UKey +"\n _Exp =" +  _Exp + "\n _New_Mepa=" + _New_Mepa);
		
		
		bool bFoundGetEff = false;

		for(int i = 0; i < m_List.Count; i++)
		{
			GetEffect effect = m_List[i];
			if(effect.m_UKey == _UKey && effect.m_DbType == _dbType)
			{
				bFoundGetEff = true;

				m_vOriginPos_forText = effect.m_OriginPos;
				effect.SetState(eGetEffectState.Waiting_to_Fly);
			}
		}

		//Flying2_Text*******************
		if (bFoundGetEff == true)
			Create_Text_Effect(m_vOriginPos_forText, _Exp, _New_Mepa);
	}

	//MP_Bag
	public static void Create_FlyingEffect_2(int _UKey, eDbType _dbType, int _Exp, int _GetDecoPoint, int _Mp_Bag)
	{
		if (Util.IsLoging) Util.Log("@@@@ Exp,DP , Create_FlyingEffect_2 + UKEy= " + _UKey + "\n _Exp =" + _Exp + "\n _GetDecoPoint =" + _GetDecoPoint + "\n _Mp_Bag=" + _Mp_Bag);


		bool bFoundGetEff = false;

		for (int i = 0; i < m_List.Count; i++)
		{
			GetEffect effect = m_List[i];
			if (effect.m_UKey == _UKey && effect.m_DbType == _dbType)
			{
				bFoundGetEff = true;

				m_vOriginPos_forText = effect.m_OriginPos;
				effect.SetState(eGetEffectState.Waiting_to_Fly);
			}
		}

		//Flying2_Text*******************
		if (bFoundGetEff == true)
			Create_Text_Effect(m_vOriginPos_forText, _Exp, _GetDecoPoint, _Mp_Bag);
	}

	/// <summary>
	/// Text values are passed on in Coin, Candy, Exp order, which differs from this method's Coin,
	/// Exp, Candy parameter order.
	/// </summary>
	public static void Create_FlyingEffect_2(int _UKey, eDbType _dbType, int _Coin, int _Exp, int _Candy, int _GetPowderPoint, int _BonusCoin, int _ToolCount, int _MaterialCount)
	{
		bool bFoundGetEff = false;

		for (int i = 0; i < m_List.Count; i++)
		{
			GetEffect effect = m_List[i];
			if (effect.m_UKey == _UKey && effect.m_DbType == _dbType)
			{
				bFoundGetEff = true;

				m_vOriginPos_forText = effect.m_OriginPos;
				effect.SetState(eGetEffectState.Waiting_to_Fly);
			}
		}

		//Flying2_Text*******************
		if (bFoundGetEff == true)
			Create_Text_Effect(m_vOriginPos_forText, _Coin, _Candy, _Exp, _GetPowderPoint, _BonusCoin, _ToolCount, _MaterialCount);
	}



	/// <summary>
	/// Each text helper builds a popup at _Pos and fills it through the matching SetData overload;
	/// popups live in m_ListText, separate from m_List.
	/// </summary>
	public static void Create_Text_Effect(Vector3 _Pos, int _GetValue, eGetEffectType _Type)
	{
		GetEffect_Text eft = new GetEffect_Text(_Pos, eBE_Type._Text);
		eft.SetData((long)_GetValue, _Type);
		m_ListText.Add(eft);

	}

	public static void Create_Text_Effect(Vector3 _Pos, int _Exp, int _New_Mepa)
	{
		GetEffect_Text eft = new GetEffect_Text(_Pos, eBE_Type._Text);
		eft.SetData(_Exp, _New_Mepa);
		m_ListText.Add(eft);
	}

	public static void Create_Text_Effect(Vector3 _Pos, int _Exp, int _GetDpPoint, int _Get_Mp_Bag)
	{
		GetEffect_Text eft = new GetEffect_Text(_Pos, eBE_Type._Text);
		eft.SetData(_Exp, _GetDpPoint, _Get_Mp_Bag);
		m_ListText.Add(eft);
	}

	public static void Create_Text_Effect(Vector3 _Pos, int _Coin, int _Candy, int _Exp, int _GetPowderPoint, int _BonusCoin, int _ToolCount, int _MaterialCount)
	{
		GetEffect_Text eft = new GetEffect_Text(_Pos, eBE_Type._Text);
		eft.SetData((long)_Coin, (long)_Candy, (long)_Exp, (long)_GetPowderPoint, _BonusCoin, _ToolCount, _MaterialCount);
		m_ListText.Add(eft);
	}

	/**********************************************
	 * 
	 * Ui 에 재화 올리는 함수
	 * 
	 * 
	 **********************************************/
	public static void Create_UI_Effect(Vector3 _Pos, eBE_Type _Type)
	{
		// Adds a popup of the given kind without any SetData call, unlike the text helpers above.
		GetEffect_Text eft = new GetEffect_Text(_Pos, _Type);
		m_ListText.Add(eft);
	}



	

	/// <summary>
	/// All effects advance first, and only then are ended ones released and removed, so the list is
	/// never changed during the foreach. An effect that reaches End during this frame's Update is
	/// removed in the same call.
	/// </summary>
	static void UpdateEffect(float _deltaTime)
	{
		if(m_List.Count == 0)
		{
			return;
		}

		foreach(GetEffect gf in m_List)
		{
			gf.Update(_deltaTime, m_pUiCam);
		}

		for(int i = 0; i < m_List.Count; i++)
		{
			if(m_List[i].m_State == eGetEffectState.End)
			{
				m_List[i].Release();
				m_List.RemoveAt(i);
				
				// Stepping back after RemoveAt keeps the item that shifted into slot i from being
				// skipped.
				i--;
			}
		}
	}

	/// <summary>
	/// Text popups use the same two-pass update and removal.
	/// </summary>
	static void UpdateEffect_Text(float _deltaTime)
	{
		if(m_ListText.Count == 0)
		{
			return;
		}

		foreach(GetEffect_Text gf in m_ListText)
		{
			gf.Update(_deltaTime, m_pUiCam);
		}

		for(int i = 0; i < m_ListText.Count; i++)
		{
			if(m_ListText[i].m_State == eGetEffectState.End)
			{
				m_ListText[i].Release();
				m_ListText.RemoveAt(i);
				
				i--;
			}
		}
	}


	////////////////////////////////////////////////////////////////////////////
	public static void Remove(int _UKey, eDbType _dbType, eGetEffectType _Type)
	{
		if(m_List.Count == 0)
		{
			return;
		}

		foreach(GetEffect gf in m_List)
		{

			// Unlike the flying trigger, this also matches effect type and jumps straight to End;
			// the effect is released on the next UpdateEffect pass, and entries already at End
			// ignore the request.
			if(gf.m_UKey == _UKey && gf.m_DbType == _dbType && gf.m_Type == _Type)
			{
				gf.SetState(eGetEffectState.End);
			}
		}
	}

	public static void Update(float _deltaTime)
	{
		UpdateEffect(_deltaTime);
		UpdateEffect_Text(_deltaTime);
	}

	/// <summary>
	/// Destroys every pickup effect's objects and empties m_List; m_ListText is not touched here.
	/// </summary>
	public static void Release()
	{
		for (int i = 0; i < m_List.Count; ++i)
		{
			m_List[i].Release();
			m_List[i] = null;
		}

		m_List.Clear();
	}

	/// <summary>
	/// Each helper from here on applies to every effect in m_List; the position and rate helpers
	/// need each effect to have a flying object already.
	/// </summary>
	public static void __Set_X(float _f)
	{
		for(int i = 0; i < m_List.Count; i++)
		{
			m_List[i].__Set_X(_f);
		}
	}

	public static void __Set_Y(float _f)
	{
		for(int i = 0; i < m_List.Count; i++)
		{
			m_List[i].__Set_Y(_f);
		}
	}

	public static void __Set_Rate(float _f)
	{
		for(int i = 0; i < m_List.Count; i++)
		{
			m_List[i].__Set_Rate(_f);
		}
	}

	/// <summary>
	/// Spawns an arriving object for every effect at its destination, whatever its state.
	/// </summary>
	public static void __Create_ArrivingEffect()
	{
		for(int i = 0; i < m_List.Count; i++)
		{
			m_List[i].Create_Arriving_Effect();
		}
	}

	/////////////////////////////////////////////////////////////////////
	//센터있으면
	public static void Create_On_Center(int _Get_Coin, int _Get_Exp)
	{

		// Coin and Exp pops are created at the centre tile's world position under the same key, so
		// the single Create_FlyingEffect_2 that follows sends both off with one combined text. The
		// key then advances so the next centre call cannot match them. With both values zero
		// nothing is created and the key stays.
		Vector3 v; Point refPoint;
		TileMgr.GetCenterIndex_byScreen(out refPoint, out v);


		bool bCreated = false;
		eDbType _dbType = eDbType.Normal;

		
		if(_Get_Coin > 0)
		{
			bCreated = true;
			Create_1(v, m_UKey_For_DP, _dbType, eGetEffectType.Coin);
		}
		if(_Get_Exp > 0)
		{
			bCreated = true;
			Create_1(v, m_UKey_For_DP, _dbType, eGetEffectType.Exp);
		}

		if(bCreated)
		{
			Create_FlyingEffect_2(m_UKey_For_DP, _dbType, _Get_Coin, _Get_Exp, 0, 0, 0, 0, 0);
			m_UKey_For_DP = m_UKey_For_DP + 1;
		}
	}

	public static void Create_On_Center(eGetEffectType _GetEffectType, int _value)
	{
		Vector3 v; Point refPoint;
		TileMgr.GetCenterIndex_byScreen(out refPoint, out v);
		
		// Rose pops are offset from the centre: 0.2 left and 0.05 down for Rose_To_Friend, and 0.2
		// right for Rose_To_Me.
		if(_GetEffectType == eGetEffectType.Rose_To_Friend)
		{
			v.x -= 0.2f;
			v.y -= 0.05f;
		}
		else if(_GetEffectType == eGetEffectType.Rose_To_Me)
		{
			v.x += 0.2f;
		}

		
		eDbType _dbType = eDbType.Normal;

		// Zero or negative values create nothing and leave the key unchanged.
		if(_value > 0)
		{
			Create_1(v, m_UKey_For_DP, _dbType, _GetEffectType);
			Create_FlyingEffect_2(m_UKey_For_DP, _dbType, _value, _GetEffectType);
			m_UKey_For_DP = m_UKey_For_DP + 1;
		}
	}

	public static int GetCount()
	{
		if(m_List == null)
			return 0;

		return m_List.Count;
	}

}
