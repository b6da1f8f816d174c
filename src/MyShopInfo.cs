/*
 * Tracks shop UI state: a loading flag, a level-up flag and the selected category index, where -1
 * means none is selected. GetIsShowCategory reads the flags and clears the selection when either
 * is set, so it has a side effect beyond its result. The reset methods move the index:
 * ResetNormalShop sets it to 0 unless it is already 0–6, and ResetSpecialShop sets it to 10 when
 * it is 0–6 or -1.
 */
using UnityEngine;

public class MyShopInfo {

	private bool m_bIsShowLoadingFlag;		// 로딩중 True
	private bool m_bIsLevelUpFlag;			// 레벨업시 True
	private int m_bIsSelectIndex = -1;			// 카테고리 선택 유무

	public int m_SpecialShopFlag = 10;
	// 생성자
	public MyShopInfo()
	{
	}

	public void Init()
	{
		m_bIsShowLoadingFlag = false;
		m_bIsLevelUpFlag = false;
		m_bIsSelectIndex = -1;
	}

	#region 1. 로딩 완료 처리
	// 로딩 완료 처리
	public void SetIsShowLoadingFlag()
	{
		m_bIsShowLoadingFlag = true;
	}

	private void ClearIsShowLoadingFlag()
	{
		m_bIsShowLoadingFlag = false;
	}
	#endregion

	#region 2. Level Up Check

	// 레벨업 체크
	public bool GetIsLevelUpFlag()
	{
		return m_bIsLevelUpFlag;
	}

	// 레벨업!
	public void SetIsLevelUpFlag()
	{
		m_bIsLevelUpFlag = true;
	}

	// 레벨업 체크리셋
	public void ClearIsLevelUpFlag()
	{
		m_bIsLevelUpFlag = false;
	}
	#endregion

	#region 3. Category 관리

	/// <summary>
	/// Returns true and resets the index to -1 when loading or level-up is flagged. Otherwise it
	/// returns true only if nothing is selected. Neither flag is cleared here.
	/// </summary>
	public bool GetIsShowCategory()
	{
		if( m_bIsShowLoadingFlag == true )
		{
			m_bIsSelectIndex = -1;
			return true;
		}
		if( m_bIsLevelUpFlag == true )
		{
			m_bIsSelectIndex = -1;
			return true;
		}

		if( m_bIsSelectIndex == -1 )
		{
			return true;
		}
		return false;
	}

	private void ClearIsShowCategory()
	{
		m_bIsShowLoadingFlag = false;
		m_bIsLevelUpFlag = false;
	}

	public void SetSelectIndex( int index )
	{
		m_bIsSelectIndex = index;
	}

	public int GetSelectIndex()
	{
		return m_bIsSelectIndex;
	}
	#endregion

	#region 4. Shop Reset Functions
	/// <summary>
	/// 일반 상점 리셋
	/// </summary>
	public void ResetNormalShop()
	{
		// For example, an index of 10 or -1 becomes 0.
		if(	m_bIsSelectIndex==0 ||
			m_bIsSelectIndex==1 ||
			m_bIsSelectIndex==2 ||
			m_bIsSelectIndex==3 ||
			m_bIsSelectIndex==4 ||
			m_bIsSelectIndex==5 ||
			m_bIsSelectIndex==6)
		{
			return;
		}

		m_bIsSelectIndex = 0;
	}

	/// <summary>
	/// 스페셜 상점 리셋
	/// </summary>
	public void ResetSpecialShop()
	{
		if( Util.IsLoging ) { Util.Log( "ResetSpecialShop()" ); }
		// For example, an index of 3 becomes 10, while an index of 8 stays 8.
		if(	m_bIsSelectIndex==0 ||
			m_bIsSelectIndex==1 ||
			m_bIsSelectIndex==2 ||
			m_bIsSelectIndex==3 ||
			m_bIsSelectIndex==4 ||
			m_bIsSelectIndex==5 ||
			m_bIsSelectIndex==6 ||
			m_bIsSelectIndex==-1 
		)
		{
			m_bIsSelectIndex = 10;
		}
		if( Util.IsLoging ) { Util.Log( "m_bIsSelectIndex : "+m_bIsSelectIndex ); }
	}
	#endregion
}
