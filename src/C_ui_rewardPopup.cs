/*
 * Queues reward notices and shows them one at a time in a single popup. Reserve turns a reward
 * type and value into an RV with its asset folder, path, sprite, title and description, then
 * enqueues it. Display starts only when that entry is the only one queued and nothing is on
 * screen. The OK, go and cancel buttons all call On_Ok, which shows the next entry through
 * PopUp_Real or hides the popup once the queue is empty. PopUp_Real swaps the loaded content
 * object and switches which buttons render. Just_Show(false) and Clear reset m_IsDisplaying so a
 * later Reserve can start display again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_ui_rewardPopup : UiBase 
{
	/// <summary>
	/// Read by On_Ok: presses that arrive while the open animation is playing are ignored.
	/// </summary>
	Animation		m_pAni ;
	UILabel			m_LB_Title;
	UILabel			m_LB_Desc;
	UILabel			m_LB_Ok;		// 버튼 이름.okok 

	GameObject		m_GO_Contents;	// 내용물 게임오브젝트. 이것의 최상단 트랜스폼을 m_GO_DpPoint 자식으로 등록해준다.
	/// <summary>
	/// Parent for icon content; m_GO_DpPoint_Chef is the parent for 3D chef previews.
	/// </summary>
	GameObject		m_GO_DpPoint;
	GameObject		m_GO_DpPoint_Chef;

	// 팝업을 위치 시키는 곳
	GameObject		m_GO_Ok ;
	GameObject		m_GO_Cancel ;
	GameObject		m_GO_Inven ;
	GameObject		m_GO_BG ;			// 팝업 박스 자체


	// 다른데서 보내는 함수가 다름 ;
	// 팝업을 큐에 담아놓고 있다가 출력 한다.
	Queue <RV>		m_Q = new Queue<RV>();

	// True while a dequeued reward is on screen and not yet dismissed.
	bool			m_IsDisplaying = false;


	

	// 초기화
	public override void Initialize (eUI _ui)
	{
		base.Initialize (_ui);
		
		// The root object needs an Animation component, since On_Ok and PopUp_Real use it without
		// a null check.
		m_pAni = m_pGO.animation;
		
		m_LB_Title = Util.FindChild ( m_pGO, "ui_rewardPopup_txt_title" ).GetComponent<UILabel>();
		m_LB_Title.text = string.Empty;
		
		m_LB_Ok = Util.FindChild ( m_pGO, "ui_rewardPopup_txt_ok" ).GetComponent<UILabel>();
		
		m_LB_Desc = Util.FindChild ( m_pGO, "ui_rewardPopup_txt_data" ).GetComponent<UILabel>();
		m_LB_Desc.text = string.Empty;
		
		m_GO_DpPoint = Util.FindChild ( m_pGO, "ui_rewardPopup_img_reward" );
		
		m_GO_Ok = Util.FindChild ( m_pGO, "ui_rewardPopup_bt_ok" );
		m_GO_Cancel = Util.FindChild ( m_pGO, "ui_rewardPopup_bt_cancel" );
		m_GO_Inven = Util.FindChild ( m_pGO, "ui_rewardPopup_bt_go" );
		m_GO_BG = Util.FindChild ( m_pGO, "ui_rewardPopup_img_bg" );
		
		m_GO_DpPoint_Chef = Util.FindChild ( m_pGO, "ui_rewardPopup_img_chef" );
		
		Initialize_text ( m_pGO, "ui_rewardPopup_txt_cancel", 70000678 );
		Initialize_text ( m_pGO, "ui_rewardPopup_txt_go", 70000680 );
		// This sets the default OK label, but PopUp_Real rewrites it for every reward shown.
		Initialize_text ( m_pGO, "ui_rewardPopup_txt_ok", 70000463 );
	}
	
	// 루트 다르니까 꺼냈음.
	public override void Just_Show ( bool _IsShow )
	{
		// Showing and hiding switch the render layer rather than deactivating the object. Hiding
		// also clears m_IsDisplaying, so the next Reserve displays at once.
		IsShowing = _IsShow;
		
		if ( _IsShow )
		{
			ObjLoader.SetLayer_UI_PopUp ( m_pGO );
		}
		else
		{
			m_IsDisplaying = false;
			ObjLoader.SetLayer_Not_Render ( m_pGO );
		}
	}

	// 데이터 담기
	public void Reserve ( eRewardsType _Type , int _Value, bool _Is_Receive_Inven )
	{
		// 1. 패킷 정보로 값 만들기
		RV _pV = new RV();
		_pV._Is_Receive_Inven = _Is_Receive_Inven;
		_pV._Type = _Type;
		Util.Log (
			"RewardPopup Reserve "
			+ "_Type = " + _Type
			+ ",Value = " + _Value
			+ ", Inven = " + _Is_Receive_Inven );
		
		// Each login-event type shares the icon and title of its base type but uses another
		// description string. Example: Coin with value 500 gives a description from string
		// 73000080 with {0} replaced by 500.
		switch ( _Type )
		{
		case eRewardsType.Coin:
		case eRewardsType.Login_Event_Coin:
			_pV._Folder = "UI_data/0_prefab/2_icon/shop/";
			_pV._Path = "ui_icon_coin0";
			_pV._SpriteName = "icon_coin0_11";
			_pV._Title = csvLoader.m_string_common.GetName(73000085);
			
			// 로그인 이벤트인지 체크
			if ( _Type == eRewardsType.Login_Event_Coin )
			{
				_pV._Desc = string.Format ( csvLoader.m_string_common.GetName(70000494), _Value );
			}
			else
			{
				_pV._Desc =string.Format ( csvLoader.m_string_common.GetName(73000080), _Value );
			}
			
			break;
		case eRewardsType.Candy:
		case eRewardsType.Login_Event_Candy:
			_pV._Folder = "UI_data/0_prefab/2_icon/shop/";
			_pV._Path = "ui_icon_coin0";
			_pV._SpriteName = "icon_coin0_6";
			_pV._Title = csvLoader.m_string_common.GetName(73000086);
			
			// 로그인 이벤트인지 체크
			if ( _Type == eRewardsType.Login_Event_Candy )
			{
				_pV._Desc =string.Format ( csvLoader.m_string_common.GetName(70000495), _Value );
				
				// 정보갱신
				Global.m_MyInfo.SetCandy ( Connect_EventMgr.m_TotalCandy );
			}
			else
			{
				_pV._Desc = string.Format ( csvLoader.m_string_common.GetName(73000081), _Value );
			}
			
			break;
		case eRewardsType.Mepa:
			_pV._Folder = "UI_data/0_prefab/2_icon/shop/";
			_pV._Path = "ui_icon_coin0";
			_pV._SpriteName = "icon_coin0_16";
			_pV._Title = csvLoader.m_string_common.GetName(73000087);
			_pV._Desc = string.Format ( csvLoader.m_string_common.GetName(73000082), _Value );
			break;
		case eRewardsType.Heart:
		case eRewardsType.Login_Event_Heart:
			_pV._Folder = "UI_data/0_prefab/2_icon/shop/";
			_pV._Path = "ui_icon_coin0";
			_pV._SpriteName = "icon_coin0_heart";
			_pV._Title = csvLoader.m_string_common.GetName(70000493);
			
			// 로그인 이벤트인지 체크
			if ( _Type == eRewardsType.Login_Event_Heart )
			{
				_pV._Desc = string.Format ( csvLoader.m_string_common.GetName(70000496), _Value ); 
			}
			else
			{
				_pV._Desc = string.Format ( csvLoader.m_string_common.GetName(70000489), _Value ); 
			}
			break;
		case eRewardsType.Cook:
			D_cook_attribute._Data _PD_Cook = csvLoader.m_cook_attribute.GetData (_Value);
			_pV._Folder = "UI_data/0_prefab/2_icon/";
			_pV._Path = "ui_icon_cook0";
			
			// Cook icons are named by id. For example, value 1203 gives sprite "1203" inside
			// ui_icon_cook0.
			_pV._SpriteName = _Value.ToString ();
			_pV._Title = _PD_Cook.Title;
			_pV._Desc = string.Format ( csvLoader.m_string_common.GetName (73000083),_PD_Cook.Title );
			break;
		case eRewardsType.Chef:
			D_chef_attribute._Data _PD_Chef = csvLoader.m_chef_attribute.GetData (_Value);
			string _ChefName = csvLoader.m_string_item.GetName (_Value);
			_pV._Folder = "3D_data/Prefab/_Cha/";
			// For example, value 7 gives "NPC_chef_preview_7". No sprite or description is set, so
			// the description stays empty from the RV constructor.
			_pV._Path = "NPC_chef_preview_" + _Value;
			
			_pV._Title = string.Format (  csvLoader.m_string_common.GetName (73000120), _ChefName );
			break;
		case eRewardsType.Building:
			D_item_i_attribute._Data _IPD_Item = csvLoader.m_item_i_attribute.GetData (_Value);
			_pV._Folder = "UI_data/0_prefab/2_icon/shop/";
			_pV._Path = _IPD_Item.UI_Route;
			_pV._SpriteName = _IPD_Item.UI_Icon_Name;
			
			D_string_item._Data dd = csvLoader.m_string_item.GetData (_Value);
			_pV._Title = dd.Name;
			_pV._Desc = string.Format ( csvLoader.m_string_common.GetName (73000084),dd.Name );
			break;
		default:
			// Unknown types are logged and dropped, never queued.
			Util.LogError ( "Reserve Error = _Type =" + _Type + ", Value = " + _Value );
			return;
		}
		
		// 2. 껴놓고 이전에 창이 없었다면 출력.
		m_Q.Enqueue ( _pV );
		
		// Only the first entry into an empty queue with nothing on screen starts display; later
		// entries wait for the OK or cancel buttons.
		if ( 1 == m_Q.Count && !m_IsDisplaying )
		{
			On_Ok ();
		}
	}
	
	// 다음 창 요청
	private void On_Ok ()
	{
		// 애니 중이면 패스. 
		if ( m_pAni.isPlaying )
		{ return; }
		
		// 끝, 창 벗기
		if ( m_Q.Count <= 0 )
		{
			Hide ();
			return;
		}
		
		// 창 하나 벗기고 출력
		RV _pV = m_Q.Dequeue ();
		PopUp_Real (_pV);
	}
	
	public void ui_rewardPopup_bt_ok ()
	{
		On_Ok ();
	}
	
	public void ui_rewardPopup_bt_go ()
	{
		// Opens the social UI with the player's own key, then advances the queue like OK.
		UiMain.OpenSocial ( eTaps.UnderButton_Max, Global.m_MyUserIndex.m_UKey );
		On_Ok();
	}
	
	public void ui_rewardPopup_bt_cancel ()
	{
		On_Ok ();
	}


	/// <summary>
	/// Destroys the loaded content, empties the queue and stops the animation. It does not hide the
	/// popup itself.
	/// </summary>
	public void Clear ()
	{

		// Asset 번들 로드한거 지우기. 삭제하기.
		if ( m_GO_Contents != null )
		{
			ObjLoader.Destroy ( m_GO_Contents );
		}

		m_Q.Clear ();
		m_IsDisplaying = false;
		
		// 에니멘션 취소.
		m_pAni.Stop ();
	}
	
	// 팝업을 띄운다.
	public void PopUp_Real ( RV _pData )
	{
		// 애니메션... 예약해도 애니중 예약은 재생 안된다..
		m_pAni.Play("ui_popupOpen");
		// Set as soon as a notice opens, so Reserve calls keep queuing until the buttons drain the
		// queue.
		m_IsDisplaying = true;
		
		// 로그.
		if ( Util.IsLoging )
		{
			string ss = "Reserve PopUp_Real \n _Title=" + _pData._Title
				+ "\n _SpriteName=" + _pData._SpriteName
				+ "\n _Path=" + _pData._Path
				+ "\n _Folder=" + _pData._Folder
				+ "\n _Desc=" + _pData._Desc;
			Util.Log (ss);
		}
		
		// 이름 넣어두기
		m_LB_Title.text = _pData._Title;
		// 설명 넣어두기
		m_LB_Desc.text = _pData._Desc;
		
		
		// 기존 내용물이 있다면 제거..
		if ( m_GO_Contents != null )
		{
			// 삭제하기.
			ObjLoader.Destroy ( m_GO_Contents );
		}	
		
		// 쎄팅
		m_GO_Contents = ObjLoader.Create ( _pData._Folder, _pData._Path );
		
		// 내용물과 버튼들을 레이어 할당해서 숨겨준다.
		ObjLoader.SetLayer_UI_PopUp ( m_GO_Contents );
		
		// 3D Prefab 출력
		if ( _pData._Type == eRewardsType.Chef )
		{
			// The chef preview gets a reset rotation, scale and position. The box background is
			// hidden so the 3D model stands on its own.
			m_GO_Contents.transform.parent = m_GO_DpPoint_Chef.transform;
			m_GO_Contents.transform.localRotation = Quaternion.Euler ( new Vector3 (0,0,0) );
			m_GO_Contents.transform.localScale = Vector3.one;
			m_GO_Contents.transform.localPosition = Vector3.zero;
			
			// 메인 이미지 가리기
			ObjLoader.SetLayer_Not_Render ( m_GO_BG );
			
		} else {

			
			// Icon content gets only its position reset and keeps the prefab's own rotation and
			// scale. The sprite is applied only if the root has a UISprite.
			m_GO_Contents.transform.parent = m_GO_DpPoint.transform;
			m_GO_Contents.transform.localPosition = Vector3.zero;
			
			// Dp 에 이름 넣어주고. SetLayer
			UISprite Sprite = m_GO_Contents.GetComponent<UISprite>();
			if ( Sprite != null )
			{
				Sprite.Set ( _pData._SpriteName );
			}
			
			// The background is shown again here because an earlier chef notice may have hidden
			// it.
			ObjLoader.SetLayer_UI_PopUp ( m_GO_BG );
		}
		// Inventory rewards show the go and cancel buttons and hide OK; other rewards show only
		// OK.
		if ( _pData._Is_Receive_Inven )
		{
			ObjLoader.SetLayer_UI_PopUp ( m_GO_Inven );
			ObjLoader.SetLayer_UI_PopUp ( m_GO_Cancel );
			ObjLoader.SetLayer_Not_Render ( m_GO_Ok );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render ( m_GO_Inven );
			ObjLoader.SetLayer_Not_Render ( m_GO_Cancel );
			ObjLoader.SetLayer_UI_PopUp ( m_GO_Ok );
		}
		
		
		// Cook and Chef rewards use string 70000235 on the OK label; all other types go back to
		// the default from Initialize.
		switch ( _pData._Type )
		{
		case eRewardsType.Cook:
		case eRewardsType.Chef:
			m_LB_Ok.text = csvLoader.m_string_common.GetName(70000235);
			break;
		default:
			m_LB_Ok.text = csvLoader.m_string_common.GetName(70000463);
			break;
		}
	}
	
	
	
	
	
	
	// 등록할 때 보상의 타입이랑, int 값이랑 보관해뒀다가 숫자 바꿔서 출력시킨다.
	// 유저 정보가 바뀌면 옆에 수치도 그걸로 대치 시킨다.
	public class RV
	{
		public eRewardsType _Type;
		public string _Folder;
		public string _Path;
		public string _SpriteName;
		
		public string _Title ;
		public string _Desc ;
		
		public bool		_Is_Receive_Inven;
		
		public RV ()
		{
			// Fields a reward type does not set show as empty text rather than null.
			_Folder = _Path = _SpriteName = _Title = _Desc = string.Empty;
			_Is_Receive_Inven = false;
		}
	}
}
