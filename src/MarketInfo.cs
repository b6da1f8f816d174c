/*
 * Holds the store type and derives a company code from it. Set keeps the two fields in step, and
 * GetPayCode reads only the company code.
 */
using UnityEngine;

public class MarketInfo
{
	public enum eCompanyCode
	{
	    SKT = 1,
	    KTF = 2,
	    LGT = 3,
	    _iOS = 4,
		Google_AD = 5,
	}
	
	public enum eType
	{
		#region 안드로이드 버젼 (한국)

		Google = 1,		// 구글
		Apple,			// 애플(iOS)
		Samsung,		// 삼성
		SKT,			// SKT
		KTF,			// KTF
		LGT,			// LGT
		#endregion
	};
	
	private eType m_Type = eType.Google;
	private eCompanyCode m_CompanyCode = eCompanyCode.Google_AD;
	
	public MarketInfo()
	{
	}
	
	public void Set( eType _type )
	{
		m_Type = _type;
		
		// Google and Samsung both map to Google_AD. A value outside the listed cases still updates
		// m_Type but leaves the previous company code in place.
		switch( _type )
		{
		case eType.Google:
		case eType.Samsung:
			m_CompanyCode = eCompanyCode.Google_AD;
			break;
	    case eType.Apple:
	        m_CompanyCode = eCompanyCode._iOS;
	        break;
	    case eType.SKT:
	        m_CompanyCode = eCompanyCode.SKT;
	        break;
	    case eType.KTF:
	        m_CompanyCode = eCompanyCode.KTF;
	        break;
	    case eType.LGT:
	        m_CompanyCode = eCompanyCode.LGT;
	        break;
		}
	}
	
	public eType Get_Type()
	{
		return m_Type;
	}
	
	public eCompanyCode Get_CompanyCode()
	{
		return m_CompanyCode;
	}

	public int GetPayCode()
	{
		// Every company code other than _iOS, including the default Google_AD, yields 14.
		if (m_CompanyCode == eCompanyCode._iOS)
		{
			return 19; // ios canpayCode는 고정으로 19
		}
		else
		{
			return 14;
		}
	}
};
