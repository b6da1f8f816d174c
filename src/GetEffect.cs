/*
 * Drives one pickup effect through a forward-only state sequence. A pop prefab tracks a world
 * point projected into UI space, then a flying prefab arcs toward a per-type destination read from
 * GetEffectMgr, then an arriving prefab plays before the effect ends. Each Update re-projects
 * m_OriginPos, so the pop follows the world object as the view moves. The owner advances it with
 * SetState and keeps calling Update: Waiting_to_Fly lasts 1.5 s, flight 0.5 s, and the arrive
 * object lingers 2 s before End. Release destroys all three objects.
 */
using UnityEngine;


public class GetEffect
{
	public Vector3 m_OriginPos;
	public Vector3 m_ConvertedPos;
	public Vector3 m_FlyingPos_Start;
	public Vector3 m_FlyingPos_Dest;

	/// <summary>
	/// Depth of the balloon UI parent taken at construction; every projected position is forced to
	/// it so the pop stays in that UI plane.
	/// </summary>
	private float m_UI_z;

	public eGetEffectType m_Type;
	public int m_UKey;
	public eDbType m_DbType;

	public GameObject m_GO_Happen;
	public GameObject m_GO_Flying;
	public GameObject m_GO_Arriving;

	private float m_MaxDelay_Delete;
	private float m_Cur;
	private float m_Rate;
	
	private float m_Delay; //효과 1 나타나고 -> 날림
	
	private int m_ItemCode = 0;
	public eGetEffectState m_State;

	public bool m_IsBigEffect;

	/// <summary>
	/// Builds the pop for Tool and Ingredient, which share one prefab, and labels the pop's
	/// first-child sprite with the item code when the code is positive.
	/// </summary>
	public GetEffect(int _ItemCode, Vector3 _v, int _UKey, eDbType _dbType, eGetEffectType _Type, bool _IsBig)
	{
		m_IsBigEffect = _IsBig;

		m_UKey = _UKey;
		m_DbType = _dbType;

		m_Type = _Type;
		m_ItemCode = _ItemCode;

		const string PrefabPath = "3D_data/Prefab/_Effect/";

		string name = string.Empty;

		switch(m_Type)
		{
			case eGetEffectType.Tool:
				name = "eff_mat_pop";
				break;

			case eGetEffectType.Ingredient:
				name = "eff_mat_pop";
				break;				
		}


		Transform parent = Global.Get_BalloonUI_Parent(false);
		m_GO_Happen = ObjLoader.Create(PrefabPath, name, parent);

		if(m_ItemCode > 0)
		{
			UISprite sp = m_GO_Happen.transform.GetChild(0).GetComponent<UISprite>();
			sp.Set(m_ItemCode.ToString());
		}
		
		m_OriginPos = _v;
		m_UI_z = parent.position.z;

		
		// Flight fraction and linger timer both start at zero and are only advanced once the state
		// moves past Happen.
		m_Rate = 0.0f;
		m_State = eGetEffectState.Happen;

		m_Cur = 0;
		m_MaxDelay_Delete = 2.0f;

		// Zero-time Update places the pop at its projected position at once without advancing any
		// timer, since Update has no case for Happen.
		Update(0.0f, Global.GetUICamera());
	}


	/// <summary>
	/// Pop constructor for currency, experience and rose types; both rose types share one prefab,
	/// and only Coin has a big variant, chosen by appending 2 to the prefab name.
	/// </summary>
	public GetEffect(Vector3 _v, int _UKey, eDbType _dbType, eGetEffectType _Type, bool _IsBig)
	{
		m_IsBigEffect = _IsBig;

		m_UKey = _UKey;
		m_DbType = _dbType;

		m_Type = _Type;


		const string PrefabPath = "3D_data/Prefab/_Effect/";

		string name = string.Empty;

		switch(m_Type)
		{
			case eGetEffectType.Heart:
				name = "eff_DP_pop";
				break;

			case eGetEffectType.MP:
				name = "eff_MP_pop";
				break;

			case eGetEffectType.MP_Bag:
				name = "eff_MP_Bag_pop";
				break;

			case eGetEffectType.Coin:
				name = "eff_Coin_pop";
				break;

			case eGetEffectType.Candy:
				name = "eff_Candy_pop";
				break;

			case eGetEffectType.Exp:
				name = "eff_Exp_pop";
				break;

			case eGetEffectType.Red_MP:
				name = "eff_RMP_flying";
				break;

			case eGetEffectType.Rose_To_Me:
			case eGetEffectType.Rose_To_Friend:
				name = "eff_Rose_pop";
				break;			
		}
		if(m_IsBigEffect)
		{
			if(m_Type == eGetEffectType.Coin)
			{
				name = name + "2";
			}
		}

		Transform parent = Global.Get_BalloonUI_Parent(false);
		m_GO_Happen = ObjLoader.Create(PrefabPath, name, parent);
		
		m_OriginPos = _v;
		m_UI_z = parent.position.z;

		
		m_Rate = 0.0f;
		m_State = eGetEffectState.Happen;

		m_Cur = 0;
		m_MaxDelay_Delete = 2.0f;

		Update(0.0f, Global.GetUICamera());
	}



	/// <summary>
	/// Picks the flying prefab and destination by type, then starts the flight at the pop's last
	/// projected position. Both ends are moved to the UI camera's depth, so the arc stays in one
	/// plane. Destinations are read from GetEffectMgr at this moment.
	/// </summary>
	void Create_Flying_Effect()
	{
        const string PrefabPath = "3D_data/Prefab/_Effect/";
		string name = string.Empty;


		switch(m_Type)
		{
			case eGetEffectType.Heart:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Heart;
				name = "eff_DP_flying";
				break;

			case eGetEffectType.MP:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_MP;
				name = "eff_MP_flying";
				break;

			case eGetEffectType.MP_Bag:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_MP;
				name = "eff_MP_Bag_flying";
				break;


			case eGetEffectType.Coin:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Coin;
				name = "eff_Coin_flying";
				if(m_IsBigEffect)
				{
					name = name + "2";
				}
				break;

			case eGetEffectType.Candy:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Candy;
				name = "eff_Candy_flying";
				break;

			case eGetEffectType.Exp:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Exp;
				name = "eff_Exp_flying";
				break;

			case eGetEffectType.Rose_To_Friend:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Rose_Friend;
				name = "eff_Rose_flying";
				break;

			case eGetEffectType.Rose_To_Me:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Rose_Me;
				name = "eff_Rose_flying";
				break;

			case eGetEffectType.Red_MP:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Red_MP;
				name = "eff_RMP_flying";
				break;

			case eGetEffectType.Tool:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Tool;
				name = "eff_mat_flying";
				break;

			case eGetEffectType.Ingredient:
				m_FlyingPos_Dest = GetEffectMgr.m_Dest_Ingredient;
				name = "eff_mat_flying";
				break;

		}

		m_GO_Flying = ObjLoader.Create(PrefabPath, name, Global.GetUICamera().transform);


		// Here any nonzero item code is applied, and a missing sprite on the first child is
		// skipped.
		if(m_ItemCode != 0)
		{
			UISprite sp = m_GO_Flying.transform.GetChild(0).GetComponent<UISprite>();
			if(sp != null)
			{
				sp.Set(m_ItemCode.ToString());
			}
		}
		

		m_FlyingPos_Start = m_ConvertedPos;
		m_FlyingPos_Start.z = Global.GetUICamera().transform.position.z;

		m_FlyingPos_Dest.z = m_FlyingPos_Start.z;

		m_GO_Flying.transform.position = m_FlyingPos_Start;

		m_Rate = 0.0f;
	}

	/// <summary>
	/// Delay adds up across frames; after 1.5 s in total it resets and moves to Flying, which hides
	/// the pop and spawns the flying object.
	/// </summary>
	void Waiting_Delay_FlyEffect(float _DeltaTime)
	{
		m_Delay += _DeltaTime;
		if(m_Delay >= 1.5f)
		{
			m_Delay = 0;
			SetState(eGetEffectState.Flying);
		}
	}

	public void Update(float _DeltaTime, Camera _pCam)
	{
		// Projection goes through the main camera's viewport coordinates into the UI camera's
		// world space, then takes the stored UI depth.
		m_ConvertedPos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint(m_OriginPos));
		m_ConvertedPos.z = m_UI_z;
		
		if( m_GO_Happen != null)
			m_GO_Happen.transform.position = m_ConvertedPos;


		switch(m_State)
		{
		case eGetEffectState.Waiting_to_Fly:
			Waiting_Delay_FlyEffect(_DeltaTime);
			break;
		case eGetEffectState.Flying:
			// Rate grows by 2 per second, so the flight lasts 0.5 s; it is clamped to 1 before the
			// last position is set, so the object lands exactly on the destination.
			m_Rate += _DeltaTime * 2.0f;
			if(m_Rate >= 1.0f)
			{
				m_Rate = 1.0f;
				m_Delay = 0.0f;

				SetState(eGetEffectState.Arrive);
			}


			// Arc pivots on a point one unit below the midpoint, and Slerp turns the start offset
			// toward the end offset around it, bowing the path upward. For start (0,0) and
			// destination (2,0) the pivot is (1,-1), and at rate 0.5 the object is at about
			// (1,0.41).
			Vector3 center = (m_FlyingPos_Start + m_FlyingPos_Dest)*0.5F;

			center.y -= 1;


			Vector3 riseRelCenter = m_FlyingPos_Start - center;
			Vector3 setRelCenter = m_FlyingPos_Dest - center;

			m_GO_Flying.transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, m_Rate);
			m_GO_Flying.transform.position += center;

			break;


		// Linger timer counts up to m_MaxDelay_Delete, 2 s; then the arriving object is hidden and
		// the state becomes End, which GetEffectMgr uses to release and remove the effect.
		case eGetEffectState.Arrive:

			m_Cur += _DeltaTime;
			if(m_Cur >= m_MaxDelay_Delete)
			{
				ObjLoader.SetLayer_Not_Render(m_GO_Arriving);

				m_Cur = 0;
				SetState(eGetEffectState.End);
			}

			break;
		}

	}


	/// <summary>
	/// Moves only forward: a target with an enum value at or below the current one is ignored and
	/// triggers nothing, so repeated requests have no side effects. Entering Flying hides the pop
	/// and creates the flying object; entering Arrive hides both and creates the arriving one. A
	/// jump straight to End runs no case, and the pop stays as it is until Release.
	/// </summary>
	public void SetState(eGetEffectState _State)
	{
		if(m_State < _State)
			m_State = _State;
		else
			return;


		switch(m_State)
		{
		case eGetEffectState.Waiting_to_Fly:
			break;

		case eGetEffectState.Flying:
			ObjLoader.SetLayer_Not_Render(m_GO_Happen);

			Create_Flying_Effect();
			break;


		case eGetEffectState.Arrive:

			GetEffectMgr.Refresh_Ani(m_Type);

			ObjLoader.SetLayer_Not_Render(m_GO_Happen);
			ObjLoader.SetLayer_Not_Render(m_GO_Flying);

			Create_Arriving_Effect();
			break;

		}
	}

	/// <summary>
	/// Destroys all three objects and clears the references; GetEffectMgr calls this for each
	/// effect that reaches End and for all of them in its own Release.
	/// </summary>
	public void Release()
	{
		ObjLoader.Destroy(m_GO_Happen); m_GO_Happen = null;
		ObjLoader.Destroy(m_GO_Flying); m_GO_Flying = null;
		ObjLoader.Destroy(m_GO_Arriving); m_GO_Arriving = null;
	}


	////////////////////////////////////////////////////////////////////////////
	public void __Set_Rate(float _f)
	{
		
		// Steps the flight fraction by _f and wraps it: past 1 it restarts at 0, and below 0 it
		// jumps to 1. The object is then placed on the straight line between the endpoints, not on
		// the arc that Update uses, so a flying object must already exist.
		m_Rate += _f;
		
		if(m_Rate > 1.0f)
		{
			m_Rate = 0;
		}
		else if(m_Rate < 0)
		{
			m_Rate = 1.0f;
		}
		
		m_GO_Flying.transform.position = Vector3.Lerp(m_FlyingPos_Start, m_FlyingPos_Dest, m_Rate);
		if(Util.IsLoging) Util.Log("Rate= " + m_Rate);
	}

	public void __Set_X(float _f)
	{
		// Nudges the flight start and snaps the flying object there; later arc positions in Update
		// use the moved start.
		m_FlyingPos_Start.x += _f;
		Util.LogV("X = ", m_FlyingPos_Start);

		m_GO_Flying.transform.position = m_FlyingPos_Start;
	}

	public void __Set_Y(float _f)
	{
		m_FlyingPos_Start.y += _f;
		Util.LogV("Y = ", m_FlyingPos_Start);

		m_GO_Flying.transform.position = m_FlyingPos_Start;
	}


	/// <summary>
	/// Every type uses the same arriving prefab and sound, placed at the flight destination under
	/// the UI camera.
	/// </summary>
	public void Create_Arriving_Effect() //dest 점
	{
		const string PrefabPath = "3D_data/Prefab/_Effect/";

		string name = "eff_Coin_arriving";


		m_GO_Arriving = ObjLoader.Create(PrefabPath, name, Global.GetUICamera().transform);
		m_GO_Arriving.transform.position = m_FlyingPos_Dest;

		Global.PlayEffectSound(eSoundEffType.Get_Money_2);
	}
}
