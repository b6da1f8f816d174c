/*
 * Shows a clickable icon balloon above a building, chosen by eBUI_Type, and keeps it on screen as
 * the building moves. Create loads the icon prefab, attaches the listener class named for that
 * type and links it to the BuildingData; the balloon starts hidden. Show switches its layer
 * between UI and not-rendered, and Update, which does nothing while hidden, projects the
 * building's world position through the main camera into UI-camera space. Set_NeedMepa and
 * Set_Image only fill in child widgets, and Release destroys the object.
 */
using UnityEngine;

public class BalloonUI
{
	public GameObject m_GO; 
	WebImageLoader m_pPhoto;
	public Transform m_Trans;	
	private float	m_UI_Height;	
	private float	m_UI_z;
	/// <summary>
	/// Subtracted from the parent's z in Update so balloons sorted by Set_Z can be layered; 0
	/// leaves the balloon at the parent's depth.
	/// </summary>
	private	float m_SortedZ = 0;
    public bool m_IsShowing = false;

	UI_L m_UI_Listener;
	eBUI_Type	m_Type = eBUI_Type.ProducingFinish_Coop;
	bool			m_IsHavePhoto = false;
	Vector3 m_vPos = new Vector3();

    UILabel m_UILable_NeedMepa = null;
	/// <summary>
	/// -1 means nothing has been written yet, so the first call to Set_NeedMepa always updates the
	/// label.
	/// </summary>
	long m_PrevNeedPowderPoint = -1;

	public void Create( eBUI_Type _Type, BuildingData _BuildingData )
	{
		string icon_path = string.Empty;
		string class_path = string.Empty;

		// Types that don't override this keep 0.7 world units above the building; several mepa,
		// mold and empty-table types use 0.5.
		m_UI_Height = 0.7f;
		switch(_Type)
		{
		case eBUI_Type.BonusBox:
			icon_path = "ui_icon_photo";	class_path = "UI_L_Click";
			m_IsHavePhoto = true;
			break;
		case eBUI_Type.Req_Coop:
			icon_path = "ui_icon_coop";		class_path = "UI_L_Req_Coop";
			break;
		case eBUI_Type.Who_Req_Coop:
			icon_path = "ui_icon_coopNew";	class_path = "UI_L_Who_Req_Coop";
			m_IsHavePhoto = true;
			break;
			
		case eBUI_Type.Accept_Coop :
			icon_path = "ui_icon_photo";	class_path = "UI_L_Click";
			m_IsHavePhoto = true;
			break;
		case eBUI_Type.ProducingFinish_Coop:
			icon_path = "ui_icon_coin";		class_path = "UI_L_Click";	
			break;
		case eBUI_Type.ProducingFinish_Coop_Candy:
			icon_path = "ui_icon_candy";	class_path = "UI_L_Click";
			break;
		case eBUI_Type.ProducingFinish_Mepa:
			icon_path = "ui_icon_sw";		class_path = "UI_L_Click";		m_UI_Height = 0.5f;
			break;
			
		case eBUI_Type.Empty_Table :
			icon_path = "ui_icon_EmptyTable";class_path = "UI_L_Click";	m_UI_Height = 0.5f;	
			break;
		case eBUI_Type.Need_Mepa :
			icon_path = "ui_icon_newMagic";	class_path = "UI_L_Click";
			break;

		case eBUI_Type.ProducingFinish_Coop_byFriend:
			icon_path = "ui_icon_coopCoin";		class_path = "UI_L_Click";	
			break;
		case eBUI_Type.ProducingFinish_Mepa_byFriend:
			icon_path = "ui_icon_mpCoin";		class_path = "UI_L_Click";		m_UI_Height = 0.5f;	
			break;
		case eBUI_Type.ProducingFinish_Mold:
			icon_path = "ui_icon_mold";		class_path = "UI_L_Click";		m_UI_Height = 0.5f;	
			break;

		case eBUI_Type.Req_Mepa:
			icon_path = "ui_icon_mp";		class_path = "UI_L_Req_Mepa";		m_UI_Height = 0.5f;	
			break;
		case eBUI_Type.Who_Req_Mepa:
			icon_path = "ui_icon_mpNew";	class_path = "UI_L_Click";	m_IsHavePhoto = true;	m_UI_Height = 0.5f;	
			break;
		
		case eBUI_Type.ProducingFinish_RedMepa_1:
			icon_path = "ui_icon_endChef";		class_path = "UI_L_Click";		break;
		case eBUI_Type.ProducingFinish_RedMepa_2:
			icon_path = "ui_icon_endChef_1";	class_path = "UI_L_Click";		break;
		case eBUI_Type.ProducingFinish_RedMepa_3:
			icon_path = "ui_icon_endChef_2";	class_path = "UI_L_Click";		break;
		default:
			Util.LogError("Error!! Balloon UI " + _Type );
			break;
		}

		m_Type = _Type;
		// Types with a photo get a separate parent, and the balloon's base depth is taken from
		// that parent's z.
		Transform parent = Global.Get_BalloonUI_Parent( m_IsHavePhoto );
		m_GO = ObjLoader.Create("UI_data/0_prefab/2_icon/social/", icon_path , parent);
		m_Trans = m_GO.transform;
		m_UI_z = parent.position.z;
		// The listener is added by class name from the switch; GetComponent<UI_L> below finds it
		// because every listener named there derives from UI_L.
		m_GO.AddComponent(class_path);
		if( m_IsHavePhoto )
		{	
			// The photo widget is looked up as a child named after the icon plus "_photo"; if it
			// is absent, Set_Image does nothing.
			GameObject obj = Util.FindChild( m_GO , icon_path + "_photo" );
			if( obj !=  null )
			{
				m_pPhoto = obj.GetComponent<WebImageLoader>();
				Set_Image( 0 );
			}
		}
		m_UI_Listener = m_GO.GetComponent<UI_L>() as UI_L;
		m_UI_Listener.Initialize( _Type );
		m_UI_Listener.m_BuildingData = _BuildingData;
		ObjLoader.SetLayer_Not_Render( m_GO );
		m_SortedZ = 0;
		m_IsShowing = false;
	}

	public void Set_Z( float _value )
	{
		m_SortedZ = _value;
	}

	public void Set_Image(int Key) //이미지의 캐쉬키
	{
		if( m_pPhoto != null)
		{
			m_pPhoto.SetImagePath(Key);
		}
	}

	public void Set_NeedMepa( long _NeedPowderPoint )
	{
		// Skips the child search and text write when the value hasn't changed; the label component
		// is fetched once and then cached.
		if( m_PrevNeedPowderPoint == _NeedPowderPoint ) return;

		GameObject obj = Util.FindChild( m_GO, "ui_icon_txt_newMagic" );
		if( obj == null ) return;

		if( m_UILable_NeedMepa == null ) m_UILable_NeedMepa = obj.GetComponent<UILabel>();
		m_UILable_NeedMepa.text = _NeedPowderPoint.ToString();
		m_PrevNeedPowderPoint = _NeedPowderPoint;
	}

	public UI_L GetUI()
	{
		return m_UI_Listener;
	}

	public void Release()
	{
		// Resets the cached value so a balloon created again later rewrites its label.
		m_PrevNeedPowderPoint = -1;
		ObjLoader.Destroy( m_GO );
	}

	public void Update( Vector3 _vCurrentPos )
	{
		if( m_GO == null ) return;
		if( m_IsShowing == false ) return;
		m_vPos = _vCurrentPos;
		m_vPos.y += m_UI_Height;
		// Example: a building at y = 2 with height 0.7 is projected from (x, 2.7); then with
		// parent z 0 and sorted z 0.3, the final z is -0.3.
		m_vPos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint( m_vPos ));
		m_vPos.z = m_UI_z - m_SortedZ;
		m_Trans.position = m_vPos;
	}

	public void Show( bool _IsShow , Vector3 _vCurrentPos )
	{
		if( m_GO == null )	return;
		// Repeated calls with the same state are ignored. Update runs before the layer switch, so
		// the balloon doesn't appear for a frame at its old position.
		if( m_IsShowing == _IsShow ) return;
		m_IsShowing = _IsShow;
		if( m_IsShowing )
		{
			Update( _vCurrentPos );
			ObjLoader.SetLayer_UI( m_GO );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO ); 
		}
	}

}
