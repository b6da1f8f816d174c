/*
 * Places friend gift boxes on random free 2x2 floor spots and tracks them by the friend's social
 * key. Initialize precomputes the free spots, so it must run after the tile map exists; Add takes
 * one spot out of that pool, builds the box as a building and shows its balloon, and Remove
 * deletes the building and plays the pickup effects. Send_Load and Send_Get ask the server for
 * gift data, Send_Get only for boxes already in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusBox
{
	public int 		m_UKey 		= 0; //SocialFriend의 고유키 값.
	public int 		m_iFriendKey	= 0; //Friend의 고유번호값.
	public int 		m_iQuestID = 0; //SocialFriend의 퀘스트 ID.

	public BonusBox(int _iSocialFriendKey, int _iFriendKey, int _iQuestID)
	{
		m_UKey 			= _iSocialFriendKey;
		m_iFriendKey	= _iFriendKey;
		m_iQuestID		= _iQuestID;
	}
};

public static class BonusBoxMgr
{
	static List<Point>		m_List_pt = new List<Point>();
	static List<BonusBox>	m_List = new List<BonusBox>();
	static Transform		m_pUI_Transform = null;


	public static void Release()
	{
		if( m_List_pt != null ) 
		{
			for( int i=0; i<m_List_pt.Count; ++i ) 
				m_List_pt[i] = null;
			m_List_pt.Clear();
		}
		m_List_pt = null;

		if( m_List != null ) 
		{
			for( int i=0; i<m_List.Count; ++i ) 
				m_List[i] = null;
			m_List.Clear();
		}
		m_List = null;
	}


	public static void Initialize()
	{
		//UI Camera Transform 구하기.
		m_pUI_Transform = ((Component)Global.GetUICamera()).transform;


		//리스트 인스턴스 생성 및 초기화.
		m_List_pt = new List<Point>();
		m_List = new List<BonusBox>();


		//모든 타일의 중앙 좌표를 미리 구해둔다.
		BuildingSize		tBSize;
		TileFillSize		tFSize;
		tBSize = new BuildingSize(2, 2);
		tFSize = new TileFillSize(new Point(), tBSize, eDir.Down);

		// Scans the grid in steps of 2 so the 2x2 footprints do not overlap, and keeps each origin
		// whose footprint passes the floor-layer fill check.
		for( int x=0; x<CDefine.MaxTileCount(); x+=tBSize.width ) 
		{
			for( int z=0; z<CDefine.MaxTileCount(); z+=tBSize.height )  
			{
				Point tPt = new Point();
				tPt.x = x;
				tPt.y = z;
				
				tFSize.Refresh(tPt, tBSize, eDir.Down);
				
				if( TileMgr.FillCheck(tFSize, eLayerType.Floor) == false )
					continue;

				m_List_pt.Add(tPt);
			}
		}
		tFSize = null;
		tBSize = null;
	}



	public static void Add(int _iSocialFriendKey, int _iFriendKey, int _iQuestID)
	{
		int			iEmptyZonePriori = -1;
		int			iCount = m_List_pt.Count;
		// Random.Range with ints excludes the upper bound, giving an index from 0 to count minus
		// 1.
		int			iRandIndex = Random.Range(0, iCount);
		Point		tPt = m_List_pt[iRandIndex];

		BonusBox	tBonusBox = new BonusBox(_iSocialFriendKey, _iFriendKey, _iQuestID);
		m_List.Add(tBonusBox);


		BuildingData tData = BuildingMgr.Add(iEmptyZonePriori, ref tPt, (byte)eDir.Down, _iSocialFriendKey, (byte)eAdd_Type.Normal);

		tData.SetAniState( BuildingType.eAniState.Producing );
		tData.SetUKey(_iSocialFriendKey);
		tData.Set_FriendInfo(_iFriendKey, "BonusBox", 1 );
		tData.Update(0);
		tData.Show_BalloonUI(eBUI_Type.BonusBox, true);
		// The spot leaves the pool so no later box lands on it; Remove does not put it back.
		m_List_pt.RemoveAt(iRandIndex);
	}



	public static void Remove(int _UKey, bool _IsGetCoin, int _value)
	{
		BuildingData	tData = BuildingMgr.IsExist(_UKey, eDbType.BonusBox);
		BuildingMgr.Remove(_UKey, eDbType.BonusBox);


		//리스트에서 제거.
		for( int i=0; i<m_List.Count; ++i ) 
		{
			if( m_List[i].m_UKey == _UKey ) 
			{
				m_List.RemoveAt(i);
				i--;
			}
		}



		//이펙트.
		ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_bonusbox", m_pUI_Transform);
		// The base effect always plays; the second one is the coin effect or the candy effect,
		// chosen by _IsGetCoin.
		if( _IsGetCoin == true )
			ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_bonusbox_coin", m_pUI_Transform );
		else
			ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_bonusbox_candy", m_pUI_Transform);
	}


	//! Load : 자기가 가지고 있는 선물상자 정보 요청.
	public static void Send_Load()
	{
		PK_CM_LOAD_SOCIAL_FRIEND_GIFT	tPK = new PK_CM_LOAD_SOCIAL_FRIEND_GIFT();
		tPK.Send();
        tPK = null;
	}


	//! 해당 BonusBox 클래스 찾기.
	public static BonusBox Get(int _Ukey)
	{
		if( m_List == null ) 
			return null;

		if( m_List.Count == 0 ) 
			return null;

		BonusBox	cRes = null;
		// Returns the first box with this key, or null when none matches.
		foreach( BonusBox _cBonus in m_List ) 
		{
			if( _cBonus.m_UKey == _Ukey )
			{
				cRes = _cBonus;
				break;
			}
		}

		return cRes;
	}


	//! 상세보기(정보 - 팝업창에서.)
	public static void Send_Get(int _UKey)
	{
		BonusBox	cData = BonusBoxMgr.Get(_UKey);

		if( cData == null ) 
			return;
		
		PK_CM_GET_SOCIAL_FRIEND_GIFT	tPK = new PK_CM_GET_SOCIAL_FRIEND_GIFT();
		tPK.iSocialFriendKey	= cData.m_UKey;
		tPK.iFriendKey			= cData.m_iFriendKey;
		tPK.iQuestID			= cData.m_iQuestID;
		tPK.Send();
        tPK = null;
        cData = null;
        
        
	}
};
