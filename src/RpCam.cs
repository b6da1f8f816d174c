/*
 * Drives an orthographic camera rig. The camera's parent is panned and rotated around a center
 * point, and orthographicSize sets the zoom. Update turns input into a drag velocity and a target
 * size: mouse drag, plus the scroll wheel in the editor or a two-finger pinch on a device.
 * FixedUpdate then moves the parent by that velocity with damping and a circular boundary, and
 * eases size and rotation toward their targets. It fires the zoom and rotation callbacks once each
 * target is reached. Tuning values come as an Android set and a set for any other platform, chosen
 * in Start; each zoom step also refreshes the UI that depends on zoom.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpCam : MonoBehaviour
{
	#region Class Members
	private bool m_IsLog;

	private Camera mCam;

	private Transform mParentTrans;		// 카메라 중심.
	/// <summary>
	/// Set in Start to the camera's own transform; drag uses its right and up axes.
	/// </summary>
	private Transform mMyTrans;			// 전체 집

	private GameMain	m_GameMain;		// 캐싱해서 사용

	/// <summary>
	/// Applied as the parent's local position by Initialize_Position.
	/// </summary>
	private Vector3 mInitPos;

	private Vector3 mPrevMousePos;
	/// <summary>
	/// World-space offset added to the parent on each FixedUpdate step while its squared length is
	/// above the minimum.
	/// </summary>
	private Vector3 mCurDragVel;
	/// <summary>
	/// mZoomSensi scales pinch movement; mZoomAcc is the share of the remaining size gap closed on
	/// each FixedUpdate step.
	/// </summary>
	private float mZoomSensi;
	private float mZoomAcc;
	/// <summary>
	/// Damping multipliers applied to the drag velocity while the button is held.
	/// </summary>
	public	float	m_AND_DragAcc;
	public	float	m_IOS_DragAcc;

	private bool mMouseButtonDown;

	/// <summary>
	/// A step that would leave the boundary circle reverses the velocity and scales it to 10%.
	/// </summary>
	private const float m_BoundVelRatio = 0.1f;
	/// <summary>
	/// Drag samples older than this, in seconds, are dropped one per frame from the front of the
	/// list.
	/// </summary>
	private const float m_DragSpotSaveTime = 0.1f;

	// Zero
	public	float	m_AND_InitZoomSensi	= 0.022f;
	public	float	m_AND_InitZoomAcc	= 0.15f;
	public	float	m_AND_DragSensi		= 2.4f;
	public	float	m_AND_DragAcc2		= 0.86f;		// 드래그 뗄 때.
	/// <summary>
	/// Compared with the velocity's squared magnitude; below it the drag stops.
	/// </summary>
	public	float	m_AND_DragMinVel	= .000001f;

	public	float	m_IOS_InitZoomSensi	= 0.022f;
	public	float	m_IOS_InitZoomAcc	= 0.15f;
	public	float	m_IOS_DragSensi		= 2.4f;
	public	float	m_IOS_DragAcc2		= 0.86f;		// 드래그 뗄 때.
	public	float	m_IOS_DragMinVel	= .000001f;
	
	private bool m_IsAndroid =  true;

	/// <summary>
	/// One velocity sample and its time, used to compute the throw speed on release.
	/// </summary>
	private class DragSpot
	{
		public DragSpot(Vector3 vVel, float fTime)
		{
			mVel = vVel;
			mTime = fTime;
		}

		public Vector3 mVel;
		public float mTime;
	}
	private List<DragSpot> mDragSpots = new List<DragSpot>();

	/// <summary>
	/// Center of the boundary circle; SetCenterPos moves it together with the parent.
	/// </summary>
	private Vector3 mCenterPos = Vector3.zero;

	/// <summary>
	/// Fraction of the remaining angle applied on each FixedUpdate step.
	/// </summary>
	private float mRotateAcc = 0.1f;

	// Related to screen size.
	public	float mMinCamSize = 1;
	public	float mMaxCamSize = 11;
	
	// The boundary circle around mCenterPos.
	public	float mBoundRadiusSq = 9f;
	
	/// <summary>
	/// Copy of mMaxCamSize taken in Start; drag divides by it, so panning speed grows with the
	/// current zoom.
	/// </summary>
	private float mInitMaxCamSize;
	
	/// <summary>
	/// mStartCamSize is the size at Start and the reference for zoom scaling; mCurCamSize eases
	/// toward mIdealCamSize.
	/// </summary>
	private float mStartCamSize, mCurCamSize, mIdealCamSize;
	private float mIdealRot;
	public	float mCurRot;
	
	/// <summary>
	/// Its size is kept equal to the main camera's; SetCamSize and FixedUpdate use it without a
	/// null check, so it must be assigned.
	/// </summary>
	public	Camera			mCollisionCam;
	
	public delegate void OnRoatateEnd();
	private OnRoatateEnd mOnRotateEnd	= null;
	public delegate void OnZoomEnd();
	private OnZoomEnd mOnZoomEnd	= null;
	#endregion


	#region Core
	private void Start()
	{
		mCam = this.gameObject.GetComponent<Camera>();

		mMyTrans = mCam.transform;
		mParentTrans = mMyTrans.parent;
		
		// All three sizes start equal, so nothing is eased on the first frame.
		mStartCamSize = mCurCamSize = mIdealCamSize = mCam.orthographicSize;
		mInitMaxCamSize = mMaxCamSize;

		// Check OS
		if (Application.platform != RuntimePlatform.Android)
		{
			m_IsAndroid = false;
		}
		
		if (m_IsAndroid)
		{
			mZoomSensi = m_AND_InitZoomSensi;
			mZoomAcc = m_AND_InitZoomAcc;
		}
		else
		{
			mZoomSensi = m_IOS_InitZoomSensi;
			mZoomAcc = m_IOS_InitZoomAcc;
		}

		
	}

	public void SetInitPos( Vector3 _v )
	{
		mInitPos = _v;
	}

	public void SetCenterPos(Vector3 _vCenter)
	{
		mCenterPos = _vCenter;
		if(mParentTrans != null)
		{
			mParentTrans.position = _vCenter;
		}
	}
	/// <summary>
	/// Scales the platform base value rather than the current one, so repeated calls do not stack:
	/// 2 gives 0.022 * 2 = 0.044.
	/// </summary>
	public void SetZoomSensitive(float _Value)
	{
		if (m_IsAndroid)
		{
			mZoomSensi = m_AND_InitZoomSensi * _Value; 
		}
		else
		{
			mZoomSensi = m_IOS_InitZoomSensi * _Value;
		}
	}

	public void SetAutoZoomAcc(float _Value)
	{
		if (m_IsAndroid)
		{
			mZoomAcc = m_AND_InitZoomAcc * _Value; 
		}
		else
		{
			mZoomAcc = m_IOS_InitZoomAcc * _Value;
		}
	}

	/// <summary>
	/// Adds to the target angle and replaces any pending callback.
	/// </summary>
	public void Rotate(float fTheta, OnRoatateEnd _pFunc)
	{
		mIdealRot += fTheta;
		mOnRotateEnd = _pFunc;
	}
	
	public void Rotate(float fTheta)
	{
		mIdealRot += fTheta;
		mOnRotateEnd = null;
	}
	
	// 마우스 Drag 입력 처리.
	private void UpdateDragInputEditor()
	{
		Vector3 vMousePos = Input.mousePosition;
		
		if(Global.IsEnableCamScroll() == false)		// 팝업이보이거나
		{
			// Each early return syncs the previous position, so movement during blocked frames
			// does not count as drag later.
			mPrevMousePos = vMousePos;
			if(m_IsLog) Util.LogError("Global.IsEnableCamScroll = false ");
			return;
		}
		
		if (Input.GetMouseButton(1))	//  36 - Editor 에서 오른쪽 버튼일 경우는 리턴. (Drag 아님)
		{
			mPrevMousePos = vMousePos;
			if(m_IsLog) Util.LogError("if (Input.GetMouseButton(1))  ");
			return;
		}

		if(GuestMgr.IsPick_Guest() == true)		// 36 Guest Pick시 카메라 드래그 하지 않음.
		{
			mPrevMousePos = vMousePos;
			if(m_IsLog) Util.LogError("PickGuest");
			return;
		}

		if(Input.touchCount > 1)		// 36 터치 갯수가 2개 이상이면 리턴
		{
			mPrevMousePos = vMousePos;			
			if(m_IsLog) Util.LogError("if (Input.touchCount > 1) ");
			return;
		}
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			mMouseButtonDown		= true;

			// A new press cancels any coasting velocity and old samples.
			mCurDragVel.x = mCurDragVel.y = 0;
			mDragSpots.Clear();
		}
		else if( Input.GetMouseButtonUp( 0 ) )
		{
			if (mDragSpots.Count != 0)
			{
				// On release the throw speed is the mean sample magnitude in the last sample's
				// direction: magnitudes 0.2 and 0.4 with a last direction along x give a velocity
				// of 0.3 along x.
				float fTotalDragSpeed = 0;
				for (int i = 0; i < mDragSpots.Count; i++)
				{
					fTotalDragSpeed += mDragSpots[i].mVel.magnitude;
				}
				fTotalDragSpeed /= mDragSpots.Count;

				Vector3 vDir = mDragSpots[mDragSpots.Count - 1].mVel;
				vDir.Normalize();
				vDir *= fTotalDragSpeed;
				mCurDragVel = vDir;
				
				mDragSpots.Clear();
			}			
			mMouseButtonDown		= false;
		}
		else if( mMouseButtonDown )
		{
			float fTime = Time.time;
			if (mDragSpots.Count != 0 && fTime - mDragSpots[0].mTime > m_DragSpotSaveTime)
				mDragSpots.RemoveAt(0);

			if (mPrevMousePos != vMousePos)
			{
				float _DragVel = 0f;
				if (m_IsAndroid)
				{
					_DragVel = m_AND_DragSensi;
				}
				else
				{
					_DragVel = m_IOS_DragSensi;
				}
				
				// Moves opposite the pointer. With sensitivity 2.4 and current size equal to the
				// initial maximum, a 10-pixel move in x gives -0.01 * 2.4 * 10 = -0.24 along the
				// camera's right axis.
				mCurDragVel = 
					-0.01f * _DragVel * mCurCamSize *
					(mMyTrans.right * (vMousePos.x - mPrevMousePos.x) + 
					mMyTrans.up * (vMousePos.y - mPrevMousePos.y)) / 
					mInitMaxCamSize;
				mDragSpots.Add(new DragSpot(mCurDragVel, fTime));
			}
			else
			{
			}
		}
		
		
		
		mPrevMousePos = vMousePos;
	}



	void AddIdealCamSize(float fAdd)
	{
		// Clamps the target to [mMinCamSize, mMaxCamSize]; with max 11, a target of 10.5 plus 2
		// becomes 11.
		float fIdealCamSize = mIdealCamSize + fAdd;
		if (fIdealCamSize < mMinCamSize)
			fIdealCamSize = mMinCamSize;
		else if (fIdealCamSize > mMaxCamSize)
			fIdealCamSize = mMaxCamSize;
		mIdealCamSize = fIdealCamSize;
	}

	void UpdateZoomInput()
	{
		if(Global.IsEnableCamZoom() == false)
		{
			return;
		}
		
		if (Application.isEditor)
		{
			float fWheel = Input.GetAxis("Mouse ScrollWheel");
			if (fWheel != 0)
			{
				// Scaled by current size over start size, so each wheel step is relative; wheel
				// 0.1 at the start size lowers the target by 1.
				AddIdealCamSize(-fWheel * 10 * (mCurCamSize / mStartCamSize));
			}
		}
		else
		{
			if (Input.touchCount == 2)
			{
				// A pinch cancels any drag in progress, so the rig does not also pan.
				if (mDragSpots.Count != 0)
				{
					mDragSpots.Clear();
				}
				mMouseButtonDown = false;

				Touch t0 = Input.touches[0];
				Touch t1 = Input.touches[1];
				float fDeltaCamSize = 0;

				// Each axis is measured from the lower finger to the higher one, so fingers moving
				// apart add a positive spread; it is negated below, so spreading zooms in.
				if (t0.position.x < t1.position.x)
				{
					fDeltaCamSize += t1.deltaPosition.x - t0.deltaPosition.x;
				}
				else
				{
					fDeltaCamSize += t0.deltaPosition.x - t1.deltaPosition.x;
				}
				
				if (t0.position.y < t1.position.y)
				{
					fDeltaCamSize += t1.deltaPosition.y - t0.deltaPosition.y;
				}
				else
				{
					fDeltaCamSize += t0.deltaPosition.y - t1.deltaPosition.y;
				}

				fDeltaCamSize *= mZoomSensi * (mCurCamSize / mStartCamSize);
				AddIdealCamSize(-fDeltaCamSize);
			}
		}

	}
	
	void Update()
	{
		// Zoom runs after drag, so a pinch clears the button state that drag input set in the same
		// frame.
		UpdateDragInputEditor();
		UpdateZoomInput();
	}
	#endregion
	
	#region Physics.
	void FixedUpdate()
	{
		if(mCurDragVel.x != 0 || mCurDragVel.y != 0)
		{
			float _DragMinVel = 0f;

			if (m_IsAndroid)
			{
				_DragMinVel = m_AND_DragMinVel;
			}
			else
			{
				_DragMinVel = m_IOS_DragMinVel;
			}
			if (mCurDragVel.sqrMagnitude > _DragMinVel)
			{
				Vector3 vPos = mParentTrans.position + mCurDragVel;
				Vector3 vOffset = vPos - mCenterPos;

				// If the next position lies outside the circle the parent stays put and the
				// velocity bounces back; with mBoundRadiusSq 9, an offset of (2.5, 0, 2) has a
				// squared length of 10.25 and bounces.
				if (vOffset.sqrMagnitude > mBoundRadiusSq)
				{
					mCurDragVel *= -m_BoundVelRatio;
				}
				else
				{
					mParentTrans.position = vPos;
				}
				// Damping uses the held-button factor during a drag and the release factor while
				// coasting.
				if (m_IsAndroid)
				{
					if (mMouseButtonDown)
						mCurDragVel *= m_AND_DragAcc;
					else
						mCurDragVel *= m_AND_DragAcc2;
				}
				else
				{
					if (mMouseButtonDown)
						mCurDragVel *= m_IOS_DragAcc;
					else
						mCurDragVel *= m_IOS_DragAcc2;
				}
			}
			else
			{
				mCurDragVel.x = mCurDragVel.y = 0;
			}
		}

		if (mCurCamSize != mIdealCamSize)
		{
			if (Mathf.Abs(mIdealCamSize - mCurCamSize) > 0.001f)
			{
				// Eases by a fixed fraction of the gap: current 5, ideal 10 and acc 0.15 give 5.75
				// on the next step.
				float fAdd = (mIdealCamSize - mCurCamSize) * mZoomAcc;
				mCurCamSize += fAdd;
				mCam.orthographicSize = mCurCamSize;

				mCollisionCam.orthographicSize	= mCurCamSize;
			}
			else
			{
				// Within 0.001 the size snaps to the target, and the zoom callback runs once and
				// is cleared.
				mCurCamSize = mIdealCamSize;
				if(mOnZoomEnd != null)
				{
					mOnZoomEnd();
					mOnZoomEnd	= null;
				}
			}

			// 시간도 기록해야 적용.
			if(m_GameMain == null)
				m_GameMain = GameObject.Find("GameMain").GetComponent<GameMain>();

			if(m_GameMain != null)
				m_GameMain.ResetTimeForViewMode();
			
			Global.Refresh_DistanceType();
		
			Refresh_All_Ui();

			// 줌성 변경이 끝났다면, Balloon UI를 켜준다.
			if( mCurCamSize == mIdealCamSize)
			{
				BuildingMgr.Show_BalloonUI_All_By_Zoom();
			}
		}
		
		// Rotation
		if (mCurRot != mIdealRot)
		{
			// Eases until within 1 degree, then snaps; the rotation callback stays set until the
			// next Rotate call replaces it.
			if (Mathf.Abs(mCurRot - mIdealRot) > 1)		// 5 -> 1
			{
				float fDiff = (mIdealRot - mCurRot) * mRotateAcc;
				AddRot(fDiff);

				// Overwrites the parent's rotation with an absolute yaw built from mCurRot.
				mParentTrans.rotation = Quaternion.Euler(new Vector3(0, mCurRot, 0));
			}
			else
			{
				AddRot(mIdealRot - mCurRot);
				if(mOnRotateEnd != null)
				{
					mOnRotateEnd();
				}
			}
		}

	}

	/// <summary>
	/// Rotates relative to the current rotation and keeps mCurRot in step.
	/// </summary>
	public void AddRot(float fRotAdd)
	{
		mCurRot += fRotAdd;
		mParentTrans.Rotate(Vector3.up, fRotAdd);
	}
	#endregion
	
	#region Cam Dist.
	// 현재 Cam Size에 따라 Lod에 사용되는 Cam Size를 갱신합니다.
	public void Refresh_CamSize()
	{
		SetCamSize(mCam.orthographicSize);
	}
	
	public void SetCamSize( float _value )
	{
		// Sets current and ideal size together, so the change is instant with no easing or zoom
		// callback.
		mIdealCamSize = mCurCamSize	= _value;

		if(mCam != null)
		{
			mCam.orthographicSize	= _value;
			mCollisionCam.orthographicSize	= _value;
		}
	}
	
	
	public bool IsChangeZoom(){
		return mIdealCamSize == mCurCamSize ? false : true;
	}

	public void Zoom(float _size)
	{
		mIdealCamSize	= _size;
		mOnZoomEnd		= null;
	}
	
	public void Zoom_byRate(float _rate)
	{
		// Maps a 0–1 rate linearly: rate 0.5 with sizes 1 and 11 gives 6.
		mIdealCamSize	= mMinCamSize + (mMaxCamSize - mMinCamSize) * _rate;
		mOnZoomEnd		= null;
	}

	public void Zoom_byRate(float _rate, OnZoomEnd pFunc)
	{
		mIdealCamSize	= mMinCamSize + (mMaxCamSize - mMinCamSize) * _rate;
		mOnZoomEnd		= pFunc;
	}

	public void Zoom(float _size, OnZoomEnd pFunc)
	{
		mIdealCamSize	= _size;
		if(mCurCamSize == 8.98f) mCurCamSize = 8.99f;
		mOnZoomEnd		= pFunc;
	}

	public float Get_Zoom_Rate()
	{
		float fValue = mCurCamSize;
		// Inverse of Zoom_byRate, so a size of 6 gives 0.5; the result is not clamped.
		float fRet = ( fValue - mMinCamSize) / (mMaxCamSize - mMinCamSize);
		return fRet;
	}

	// 카메라 줌레벨 에 따른 객체 갱신.
	public void Refresh_All_Ui()
	{
		// Skips the refresh while any of these windows is open or the game state is not one that
		// shows zoom UI.
		if( UiMain.Get_IsShowing(eUI.Shop_Renewal) == true ||
		   UiMain.Get_IsShowing(eUI.RecipeBook_New) == true ||
		   UiMain.Get_IsShowing(eUI.QuestUI) == true ||
		   UiMain.Get_IsShowing(eUI.Choice_Recipe) == true	)
		{
			return;
		}

		if( GameStateMgr.State == eGameState.Editing	||
		   GameStateMgr.State == eGameState.Opening	||
		   GameStateMgr.State == eGameState.Visit_to_Friend
		   || GameStateMgr.State == eGameState.ViewMode)
		{
			return;
		}

		//--------------------------------
		// UiMain
		//--------------------------------
		UiMain.Show_All_By_Zoom();
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.Show_Chef_All_By_Zoom();
		BuildingMgr.Show_GaugeUI_All_By_Zoom();
	}

	public void Initialize_Position()
	{
		// Restores the stored start position, but resets the boundary center to the origin and
		// stops any drag.
		mParentTrans.localPosition	= mInitPos;
		mCenterPos		= Vector3.zero;
		Clear_Drag();
	}
	
	public void Initialize_Rotation()
	{
		// Undoes the accumulated yaw, then zeroes both angles so FixedUpdate does not ease back.
		AddRot(-mCurRot);
		mIdealRot = mCurRot = 0;
	}

	public void Clear_Drag()
	{
		// Drops the button state, samples and velocity, so FixedUpdate stops moving the parent.
		mMouseButtonDown		= false;

		mDragSpots.Clear();
		mCurDragVel.x = mCurDragVel.y = 0;
	}
	#endregion
}
