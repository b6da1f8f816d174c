/*
 * Keeps the scene backdrop in step with the player's items: one globe model, one back-plane
 * material and looping background-music objects, each loaded once by item code and cached in its
 * own list. Initialize must run first, since it finds the scene parents, builds the back plane
 * under the main camera and fetches the render camera that every other method uses. Load_ and Buy_
 * calls switch which cached entry is shown or unmuted. Refresh_BGG_immediately recentres and
 * rescales the globe from the player's globe expansion level, then resizes the back plane, the
 * camera limit and the snow effect to match.
 */
using UnityEngine;
using System.Collections.Generic;


// Back ground 여러 객체들을 관리 하는 넘.
public static class BG_EtcMgr
{
	/// <summary>
	/// Render camera whose mMaxCamSize is set to the back-plane scale on every refresh.
	/// </summary>
	static RpCam m_pRpCam;

#region BGG
	public class cBGG
	{
		public int ItemCode;
		public GameObject m_GO;
	}
	static List<cBGG> m_List_BGG;
	static GameObject m_GO_ParentOfBGG;
#endregion
	
#region BGI
	public class cBGI
	{
		public int ItemCode;
		public Material Mt;
	}
	static List<cBGI> m_List_BGI;
	static GameObject m_GO_BGI; 
	static Transform m_Trans_BG;
#endregion

#region BGM
	/// <summary>
	/// Music entries reuse the item code and GameObject fields of globe entries; the object carries
	/// the AudioSource that gets muted or played.
	/// </summary>
	public class cBGM : cBGG
	{
	}
	static List<cBGM> m_List_BGM;
	static GameObject m_GO_ParentOfBGM; 
#endregion
	
	/// <summary>
	/// Starts as globe_center's local position; refreshes overwrite only x and z with the centre
	/// tile position, so y stays as found in the scene.
	/// </summary>
	static Vector3 m_vBGG_Pos = new Vector3();
	static Vector3 m_vBGG_Scale = new Vector3(1,1,1);
	
	static Vector3 m_vScale_Back_n_Camera = new Vector3(1,1,1);

	static GameObject m_GO_Effect_E = null;
	/// <summary>
	/// Number of the snow-effect animation now playing, so the effect is rebuilt only when the
	/// limit floor changes; 0 after Initialize forces the first build.
	/// </summary>
	static int m_PrevParticle_Ani = 0;
	public static int m_Current_BGMCode = 0;

	static int m_previewCode = 0;
	public static void Initialize()
	{
		
#region BGG
		m_List_BGG = new List<cBGG>();
		m_List_BGI = new List<cBGI>();
		m_List_BGM = new List<cBGM>();
		
		m_GO_ParentOfBGG = GameObject.Find("globe_center");
		
		m_vBGG_Pos = m_GO_ParentOfBGG.transform.localPosition;
#endregion

#region BGI
		// The back plane is parented to the main camera, so it moves with the view, 150 units
		// along its local z and turned 180 degrees about y.
		m_GO_BGI = ObjLoader.Create("3D_data/Prefab/", "BG_back", ((Component)Global.GetMainCamera()).gameObject.transform );
		
		
		Vector3 tTempV = new Vector3(0.0f, 0.0f, 150.0f);
		m_GO_BGI.transform.localPosition = tTempV;

		tTempV = new Vector3(0.0f, 180.0f, 0.0f);
		m_GO_BGI.transform.localRotation = Quaternion.Euler(tTempV);
		
		m_Trans_BG = GameObject.Find("BG").transform;
		
        m_PrevParticle_Ani = 0;
		

#endregion

#region BGM
		
		m_GO_ParentOfBGM = GameObject.Find("BGM");
#endregion	
		// RenderCamera		
		m_pRpCam = Global.Get_RpCam();
	}

	public static void Release()
	{
#region BGG

		m_GO_ParentOfBGG = null;

		// Globe and music objects are destroyed, but back-plane materials are only dropped from
		// the list, as the single back-plane object keeps using one of them.
		foreach( cBGG _cBGG in m_List_BGG )
		{
			ObjLoader.Destroy( _cBGG.m_GO );
		}
		m_List_BGG.Clear();
		m_List_BGG = null;
#endregion

#region BGI

		foreach( cBGI _cBGI in m_List_BGI )
		{
			_cBGI.Mt = null;
		}
		m_List_BGI.Clear();
		m_List_BGI = null;
#endregion

#region BGM
		m_GO_ParentOfBGM = null;

		foreach( cBGM _cBGM in m_List_BGM )
		{
			ObjLoader.Destroy( _cBGM.m_GO );
		}
		m_List_BGM.Clear();
		m_List_BGM = null;
#endregion
		
	}
	
	public static void Buy_BGI( int _itemCode )
	{
		Load_BGI( _itemCode );
	}

	/// <summary>
	/// A cached material is reused if the code was seen before; otherwise it is loaded from the
	/// _BGI folder named by the code, applied and cached.
	/// </summary>
	public static void Load_BGI( int _itemCode )
	{
		bool tIsExist = false;
		foreach( cBGI _cBGI in m_List_BGI )
		{
			if( _cBGI.ItemCode == _itemCode )
			{
				m_GO_BGI.renderer.material = _cBGI.Mt;
				tIsExist = true;
			}
		}

		if( tIsExist )
			return ;

		cBGI tNewBGI = new cBGI();
		tNewBGI.ItemCode = _itemCode;
		tNewBGI.Mt = (Material)ObjLoader.LoadResource("3D_data/Prefab/_BGI/" + _itemCode.ToString());

		if( tNewBGI.Mt == null )
		{
            Util.LogError("Can't found BGI  , itemCode : " + _itemCode);
		}
				
		m_GO_BGI.renderer.material = tNewBGI.Mt;

		m_List_BGI.Add( tNewBGI );

	}
	
	
	
	
	
	public static void Buy_Globe( int _itemCode )
	{
		
		Load_Globe( _itemCode );
	}
	
	/// <summary>
	/// Shows the globe for this code on layer 12 and hides every other cached globe; an uncached
	/// code is created under globe_center and gets a Billboard on its "center" child. A failed load
	/// is logged and not cached.
	/// </summary>
	public static void Load_Globe( int _itemCode )
	{
		bool tIsExist = false;
		foreach( cBGG _cBGG in m_List_BGG )
		{
			if( _cBGG.ItemCode == _itemCode )
			{
				ObjLoader.SetLayer( _cBGG.m_GO ,12);
				tIsExist = true;
			}else
			{
				ObjLoader.SetLayer_Not_Render( _cBGG.m_GO );
			}
		}

		if( tIsExist )
			return ;


		cBGG tNewBGG = new cBGG();
		tNewBGG.ItemCode = _itemCode;
		tNewBGG.m_GO = ObjLoader.Create("3D_data/Prefab/_BGG/", _itemCode.ToString(), m_GO_ParentOfBGG.transform);
		
		if( tNewBGG.m_GO == null )
		{
            Util.LogError("Can't found BGG  , itemCode : " + _itemCode);
            return;
		}

		GameObject pCenter = Util.FindChild(tNewBGG.m_GO, "center");

		pCenter.AddComponent("Billboard");

		m_List_BGG.Add( tNewBGG );
	}

	static public void Refresh_BGG_immediately(bool _Immediate, int _Caller)
	{
		_Immediate = true;
		int center_index = CDefine.CenterTileIndex();
        Vector3 targetPos;
        // Position of the centre tile on both axes, used as the point the globe parent moves to.
        TileMgr.IndexToPos(center_index, center_index, out targetPos, eTPosType.start);

		m_vBGG_Pos.x = targetPos.x;
		m_vBGG_Pos.z = targetPos.z;
		
		if( _Immediate )
		{
			iTween.MoveTo(m_GO_ParentOfBGG, m_vBGG_Pos, 0.001f);
		}

		float tGlobe_CenterCount = 0.0f; // 이값을 중앙 타일의 총 갯수로 본다.


		// 확장 단계.
		int tGlobeScaleID = 0;
		// At home the scale level comes from the player's own data, when visiting from the visited
		// user.
		if( Global.Get_IsMyHouse() )
		{
			tGlobeScaleID = Global.m_MyInfo.GetGlobeScaleID();
		}else
		{
			tGlobeScaleID = (int)Global.m_VisitUser.GloveScale; // 방문으로 들어왔을때 스캐일은.
		}

		int tExpand_ViewSize = 8; // 기본 가시 영역사이즈.
		// Level 0 uses the base view size 8 and a globe scale of 56; any other level reads its
		// view size from the attribute table and scales by 7 per tile, so size 10 gives 70.
		if( tGlobeScaleID == 0 )
		{
			tGlobe_CenterCount = 56.0f;
		}else
		{
			tExpand_ViewSize = csvLoader.m_item_sg_attribute.GetExpandSize( tGlobeScaleID );
			tGlobe_CenterCount = tExpand_ViewSize * 7.0f;
		}
		// The limit floor must be stored before Refresh_Scale_Back_n_Cam, which reads it back to
		// size the back plane and camera.
		Global.Set_Limit_Floor_ByBoughtGlobe( tExpand_ViewSize ); // 내가 가시영역 범위를 구글로브 확장 단계로 제한 한다.
		Global.Refresh_ViewAttribute( Global.Get_Limit_Floor_ByBoughtGlobe() );


		// BG Sphere Scale Calc.
		m_vBGG_Scale = Vector3.one * tGlobe_CenterCount; // 타일 갯수.
		
		

		// BG_Sphere & Camera.
		Refresh_Scale_Back_n_Cam();
		
		m_GO_BGI.transform.localScale = m_vScale_Back_n_Camera;
		
		m_GO_ParentOfBGG.transform.localScale = m_vBGG_Scale;
		
		m_pRpCam.mMaxCamSize = m_vScale_Back_n_Camera.x;
		
		
		TileMgr.Wide_NoExist_To_Exist_ByBoughtGlobe();
		
		TileMgr.Refresh_Globe_Radius();
		
		
	}


	/// <summary>
	/// Scale grows by 0.56 per floor above 8 from a base of 4.5: limit 8 gives 4.5, limit 10 gives
	/// 5.62, and a limit below 8 shrinks it.
	/// </summary>
	static void 	Refresh_Scale_Back_n_Cam()
	{
		int tBounsFloor = Global.Get_Limit_Floor_ByBoughtGlobe();
		
		int tBase_Size = 8;
		int tBound_Size = tBounsFloor - tBase_Size;
		
		float tBackScale_Base = 4.5f;
		
		// 1.7 -> 2.26 => 차이 0.56
		float tBackScale_Incress_Ratio = 0.56f;
		
		float tBackScale = tBackScale_Base + (tBackScale_Incress_Ratio * tBound_Size);
		m_vScale_Back_n_Camera = Vector3.one * tBackScale;

		SetParticleSize( (byte) tBounsFloor);
	}

	/// <summary>
	/// Recreates the snow effect under the BG transform and plays the animation named after the
	/// floor count; it renders only when today's login-event row has a time window containing the
	/// current hour.
	/// </summary>
	static void SetParticleSize( int _AniNum )
	{
		if( m_PrevParticle_Ani == _AniNum )
			return;


		ObjLoader.Destroy( m_GO_Effect_E );
		m_GO_Effect_E = ObjLoader.Create("3D_data/FBX/_eff/", "eff_globe snow", m_Trans_BG);
		m_GO_Effect_E.transform.localPosition = new Vector3(7, 0f, -7);

		string tAni_Name = "eff_globe_scale" + _AniNum ;
		m_GO_Effect_E.transform.GetChild(0).animation.Play(tAni_Name);
		

		bool tIsOn = false;
		System.DateTime tNow = System.DateTime.Now;
		int tDays = tNow.Day;
		D_login_event_popup_attribute._Data tLogin_Popup = csvLoader.m_login_event_popup_attribute.GetData( tDays );
		if( tLogin_Popup != null )
		{
			int tHour = tNow.Hour;
			tIsOn = IsCheck_EffectOn(tLogin_Popup , tHour);
		}
		if( tIsOn )
			ObjLoader.SetLayer( m_GO_Effect_E  , 12);
		else
			ObjLoader.SetLayer_Not_Render ( m_GO_Effect_E);

		m_PrevParticle_Ani = _AniNum;
	}

	/// <summary>
	/// Checks up to three windows, where 99 marks an unused slot and End_Time is added to the start
	/// as a length; both ends are inclusive, so start 20 with 2 matches hours 20 to 22. Windows are
	/// not wrapped past midnight.
	/// </summary>
	static bool IsCheck_EffectOn( D_login_event_popup_attribute._Data pData , int CurrentHour )
	{
		int tStart_Time = 0;
		int tEnd_Time = 0;
		if( pData.Start_Time_01 != 99 )
		{
			tStart_Time = pData.Start_Time_01;
			tEnd_Time = tStart_Time +pData.End_Time_01;
			if( tStart_Time <= CurrentHour && CurrentHour <= tEnd_Time )
				return true;
		}

		if( pData.Start_Time_02 != 99 )
		{
			tStart_Time = pData.Start_Time_02;
			tEnd_Time = tStart_Time +pData.End_Time_02;
			if( tStart_Time <= CurrentHour && CurrentHour <= tEnd_Time )
				return true;
		}

		if( pData.Start_Time_03 != 99 )
		{
			tStart_Time = pData.Start_Time_03;
			tEnd_Time = tStart_Time +pData.End_Time_03;
			if( tStart_Time <= CurrentHour && CurrentHour <= tEnd_Time )
				return true;
		}

		return false;
	}

	public static void Update()
	{
	}
	
	public static void Rotate_BGG( float _DeltaTime )
	{
	}
	
	public static void Buy_BGM( int _itemCode )
	{
		Load_BGM( _itemCode, false );
	}
	
	/// <summary>
	/// The code is recorded as current or preview before loading, and all cached tracks are muted;
	/// a new track is created muted, so sound starts only through Play_BGM or Play_PrivewBGM.
	/// </summary>
	public static void Load_BGM( int _itemCode ,bool _IsPreview = false)
	{		
		if (_IsPreview)
		{
			m_previewCode = _itemCode;
		}
		else
		{
			m_Current_BGMCode = _itemCode;
		}
		
		bool tIsExist = false;
		foreach(var _cBGM in m_List_BGM
		        )
		{
			if( _cBGM.ItemCode == _itemCode )
			{
				tIsExist = true;
			}
			
			_cBGM.m_GO.audio.mute = true;
			
		}
		
		if( tIsExist )
			return ;
		
		
		cBGM _cBGG = new cBGM();
		
		_cBGG.m_GO = ObjLoader.Create("BGM/",  _itemCode.ToString(), m_GO_ParentOfBGM.transform);
		
		if( _cBGG.m_GO == null )
		{
			if( Util.IsLoging )
			{
				Util.Log("@@@Can't found BGM  , itemCode : " + _itemCode);
			}
			return ;
		}
		
		_cBGG.m_GO.audio.mute = true;
		_cBGG.ItemCode = _itemCode;
		
		m_List_BGM.Add( _cBGG );
	}

	public static void Play_PrivewBGM( int _itemCode ) 
	{
		if( Global.m_Option.BgmOn == false )
			return;

		bool tIsExist = false;
		foreach(var _cBGG in m_List_BGM
		        )
		{
			if( _cBGG.ItemCode == _itemCode )
			{
				_cBGG.m_GO.audio.mute = false;
				_cBGG.m_GO.audio.Play();
				tIsExist = true;
			}else
			{
				_cBGG.m_GO.audio.mute = true;
			}
		}

		// An uncached preview is loaded and, only if the load added it to the list, this method
		// runs once more and now finds it; a failed load ends the recursion.
		if( tIsExist == false )
		{
			// 로드하지 않았다. 들을수 없다.

			// 다시 로드하고 상친구를 플레이 하라!
			Load_BGM ( _itemCode ,true);
			if( m_List_BGM.Exists( x => x.ItemCode == _itemCode ) )
				Play_PrivewBGM( _itemCode );
		}
				
	}
	/// <summary>
	/// Unmutes only the current track, and mutes it too when asked to stop or when music is off in
	/// the options; every other track stays muted.
	/// </summary>
	public static void 	Play_BGM( bool _IsPlay)
	{		
		bool _IsStop = !_IsPlay;
		
		if( m_List_BGM == null )
			return;
		if( m_List_BGM.Count == 0)
			return ;

		if( Global.m_Option.BgmOn == false )
		{
			_IsStop = true;
		}
		
		foreach(var _cBGG in m_List_BGM
		        )
		{
			if( _cBGG.ItemCode == m_Current_BGMCode )
			{
				_cBGG.m_GO.audio.mute = _IsStop;
			}else
			{
				_cBGG.m_GO.audio.mute = true;
			}
		}
	}




}
