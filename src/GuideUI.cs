/*
 * Draws one guide arrow over a world position, projected into UI-camera space like the balloon
 * icons. Show creates the arrow on first use and switches it between the UI and not-rendered
 * layers. Update follows the target while shown, and GuideShow toggles the arrow's visibility
 * without changing m_IsShowing.
 */
using UnityEngine;

public class GuideUI
{
	public GameObject m_GO; 	
	Transform m_Trans;	
	float	m_UI_Height;	
	float	m_UI_z;
	float	m_SortedZ = 0;
	public	bool m_IsShowing = false;
	Vector3 m_vPos = new Vector3();

	private int GuideType = -1;

	public void Create( )
	{
		Transform parent = Global.Get_BalloonUI_Parent( false );
		m_GO = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_common_img_guideArrow" , parent);
		m_Trans = m_GO.transform;
		
		ObjLoader.SetLayer_Not_Render( m_GO );

		m_UI_Height = 0.5f;	
		m_UI_z = parent.position.z;
		m_SortedZ = 0;
		m_IsShowing = false;
	}	

	public void Set_Z( float _value )
	{
		m_SortedZ = _value;
	}

	public void Release()
	{
		ObjLoader.Destroy( m_GO );
	}

	public void GuideShow(bool Flag)
	{
		// Clears the guide type, so a later Update uses the plain height. The arrow is made
		// visible only if Show already marked it as showing; otherwise it is always hidden.
		GuideType = -1;
		if (m_IsShowing)
		{
			if (Flag)
			{
				if( m_GO!=null )ObjLoader.SetLayer_UI( m_GO );
			}
			else
			{
				if( m_GO!=null )ObjLoader.SetLayer_Not_Render( m_GO ); 
			}
		}
		else
		{
			if( m_GO!=null )ObjLoader.SetLayer_Not_Render( m_GO ); 
		}
	}

	public void Update( Vector3 _vCurrentPos )
	{
		if( m_GO == null ) return;
		if( m_IsShowing == false ) return;
		m_vPos = _vCurrentPos;
		// Guide type 4 raises the arrow by 0.9 instead of 0.5.
		if( GuideType == 4 )
			m_vPos.y += m_UI_Height + 0.4f;
		else
			m_vPos.y += m_UI_Height;
		m_vPos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint( m_vPos ));
		m_vPos.z = m_UI_z;
		// Skips the transform write when the projected position hasn't changed.
		if( m_Trans.position == m_vPos ) return;		
		m_Trans.position = m_vPos;
	}

	public void Show( bool _IsShow , Vector3 _vCurrentPos , int _GuideType )
	{
		// The guide type is stored before the same-state check, so it changes even when visibility
		// doesn't.
		GuideType = _GuideType;
		if( m_GO == null )
		{
			Create();
		}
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

	/// <summary>
	/// Leaves the previous GuideType in place.
	/// </summary>
	public void Show( bool _IsShow , Vector3 _vCurrentPos )
	{
		if( m_GO == null )
		{
			Create();
		}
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
