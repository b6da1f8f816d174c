using System.Collections.Generic;
using UnityEngine;
using Department;
using System;

/// <summary>
/// Holds a pending request's parameters and whichever callback should run once the reply arrives;
/// every field starts as null.
/// </summary>
public class ReserveFunction
{		
    public int[]			num;			//<--- 예약 파라메타
    public string           str;
	public CallBackFunc		pCallBack;
	public CallBack_After_Receive1 pCallBack1;
	public CallBack_After_Receive2 pCallBack2;
	public CallBack_After_Receive3 pCallBack3;
	public CallBack_After_Receive_str pCallBack_str;
	public ReserveFunction()
	{
		num			 = null;		
        str          = null;
		pCallBack	 = null;
		pCallBack1	 = null;
		pCallBack2	 = null;
		pCallBack3	 = null;
		pCallBack_str = null;
	}
}

public class ENTRANCE_CHANNEL
{
    public ushort ZoneNumber;			//zone번호
    public ushort ID;					//채널ID
    public ushort UserCount;			//현재 유저수
    public string IP;					//IP
    public ushort Port;					//Port	
}

/// <summary>
/// Keeps the channel list for the current page and acts as its own comparer, so channels are
/// ordered busiest first.
/// </summary>
public class ServerChannelInfo : IComparer<ENTRANCE_CHANNEL>
{
    public byte ChannelPage;							//현재 페이지
    public byte ChannelPageCount;						//페이지 개수
    public List<ENTRANCE_CHANNEL> m_Channels;           //정렬 할꺼임

    public ServerChannelInfo()
    {

    }

    //정렬
    public int Compare(ENTRANCE_CHANNEL _1, ENTRANCE_CHANNEL _2)
    {
        if (_1.UserCount > _2.UserCount)
            return -1;
        else if (_1.UserCount == _2.UserCount)
            return 0;
        else
            return 1;
    }

    /// <summary>
    /// Replaces m_Channels with a new list on every call. _Count must not exceed _Info.Length, or
    /// indexing throws. The list holds the same ENTRANCE_CHANNEL objects as _Info, so an edit
    /// through one shows in the other.
    /// </summary>
    public void setServerChannelInfo(ref ENTRANCE_CHANNEL[] _Info,int _Count)
    {
        m_Channels = new List<ENTRANCE_CHANNEL>();

        for (int i = 0; i < _Count; ++i )
        {
            ENTRANCE_CHANNEL _Temp = new ENTRANCE_CHANNEL();
            _Temp = _Info[i];
            m_Channels.Add(_Temp);
        }

        // Sorting here means index 0 is always the channel with the most users, for example counts
        // 120, 40, 40, 5.
        m_Channels.Sort(this);
    }

    /// <summary>
    /// Returns the first channel whose ID matches. Returns null when no list has been built yet,
    /// when the list is empty, or when no ID matches.
    /// </summary>
    public ENTRANCE_CHANNEL getChannelInfoByChannelID(ushort _ID)
    {
        if (m_Channels == null)
            return null;

        if (m_Channels.Count == 0)
            return null;

        ENTRANCE_CHANNEL _Info = null;

        foreach (ENTRANCE_CHANNEL _Temp in m_Channels)
        {
            if (_Temp.ID == _ID)
            {
                _Info = _Temp;
                break;
            }
        }

        return _Info;

    }

	/// <summary>
	/// Needs setServerChannelInfo to have run first, because m_Channels.Count is read even when
	/// logging is off.
	/// </summary>
	public void Test() {
		if( Util.IsLoging ) {
			Util.Log("After Sorting : ChannelCount  : " + m_Channels.Count);
		}
		foreach (ENTRANCE_CHANNEL _Temp in m_Channels)
		{
			if( Util.IsLoging )
				Util.Log("Channel ID " + _Temp.ID + ",IP : " + _Temp.IP + " User Count : " + _Temp.UserCount);
		}
	}


}

/// <summary>
/// Guest event record; the daily count is documented as ranging from 1 to 3.
/// </summary>
public class CGuestEvent_Info
{
	public byte	m_byType;			// GuestEvent Type
	public byte	m_byDailyCount;		// Daily_Count [ 1 ~ 3 ]
	public byte m_byCandyCount;		// 출구 캔디 획득량
	public byte m_byHeartCount;		// 하트 획득량
	public long	m_i64LastEventTime;	// 마지막 이벤트 시간 ... 혹시 몰라서 ^_^;
}

/// <summary>
/// Payment log entry. The constructor fills in the user key, currency, market, phone and app fields
/// from global state.
/// </summary>
public class CLog_LspPayment
{
	public int		iUkey;							//ID	
	public byte		byMarket_Type;					
	public short	sCurrency_Num;					//화폐단위번호
	public string	pTransationCode;				//결재코드
	public int		iItemID;						//아이템ID
	public int		iItemCount;						//아이템 개수
	public float	fAmount;						//화폐 결재금액
	public string	tchPhone_Number;				//전화번호
	public string	tchPhone_Model;					//기기 모델명
	public string	tchApp_Ver;						//앱 버전

	public CLog_LspPayment() 
	{
		// Needs Global.m_MyUserIndex and Global.m_MarketInfo to be set before any payment log is
		// built.
		iUkey = Global.m_MyUserIndex.m_UKey;
		// The currency number depends only on the platform: Android gets 410 and every other
		// platform gets 840.
		if (Application.platform == RuntimePlatform.Android)
		{
			sCurrency_Num = 410;
		}
		else
		{
			sCurrency_Num = 840;
		}
		byMarket_Type = (byte)Global.m_MarketInfo.Get_Type();
		// A null phone number is stored as "0", so this field is never null.
		if(PhonePlugin.getPhoneNumber() == null)
        {
			if( Util.IsLoging )
				Util.Log("PhonePlugin.getPhoneNumber() == null");
            tchPhone_Number = "0";
        }
		else
		{
	        tchPhone_Number = PhonePlugin.getPhoneNumber();
			if( Util.IsLoging )
				Util.Log("tchPhone_Number : " + tchPhone_Number);
		}
        tchPhone_Model = PhonePlugin.GetPhoneModel();
        // The app version is a fixed "21", not read from the build.
        tchApp_Ver = 21.ToString();
	}
};

/// <summary>
/// Player index sent for verification. The constructor sets the DB, sub-game and sub-game UID
/// fields to 1 and the key to 0 until Set_Value is called.
/// </summary>
public class CUserIndex
{
	/// <summary>
	/// A value of 0 here means nation = id is used in its place, as the field note says.
	/// </summary>
	public short m_sGameDBID;     //<---게임 DBNumber[1~] , 단 0인경우 코드상 nation=id 값 으로 계산
	public short m_sSubGameID;    //<---Sub게임ID[ 1~] , 1:Nsp  2:Hero
	public int m_iSubGameUID;     //<---Sub게임UID[1~] , Sub게임ID = 1인경우 UkeyID , Sub게임 ID = 2인경우 UdpID

	//<--- VERIFY 하기위해 받는 추가 index
	public int m_UKey;				//<---캐릭터 Ukey

	public CUserIndex()
	{
		m_sGameDBID = 1;
		m_sSubGameID =  1;
		m_iSubGameUID = 1;
		m_UKey = 0;
	}

	/// <summary>
	/// Changes only m_UKey and leaves the other index fields at their values.
	/// </summary>
	public void Set_Value(int _Ukey) {
		m_UKey	= _Ukey;
	}
};

public class CUserGame
{
    public long m_i64FaceBook_UID;              //<--- 생성시 찍어준다.[1~] , KAKAO_ID
    public string m_strNick;			        //<--- 닉네임
	public string m_strPictureURL; //<--- 실제 육극 PictureURL
    public long m_i64TotalMoney;                //<--- 총 돈  ::  코드상 계산작업을 하는데 내부에서만 쓰인다.
    public long m_i64Cash;                      //<--- 캐시
    public long m_i64Exp;
    public byte m_byLevel;                      //<--- 계정 레벨
    public short m_sFriendCount;                 //<--- 친구수
    public long m_i64TotalSocialPoint;			//<--- 서포트 누적 포인트
    public byte m_byHaveStoreCount;             //<--- 소유 상점수
    public byte[] m_byHaveStoreFlag;    //<--- 소유 상점 테이블[5] 번
    public int m_iManager_ID;                   //<--- 고용 매니져
    public byte m_byManagerLevel;               //<--- 고용한 매니져 레벨
    public long m_timeManagerHarvestTime;       //<--- 고용한 매니져 수확시간

	public long m_i64LastPos_UserUID;					//<--- 마지막1~이동한 위치 UID
	public long m_timeCurrentTime;						//<--- 현재 시간
	public long m_timeLastConnectTime;					//<--- 마지막 접속 시간
	public CUserGame()
	{
		// Store-ownership flags always have 5 slots, one for each store table.
		m_byHaveStoreFlag			= new byte[5];
	}
};

internal class CStoreBase
{
    public short m_sMaxTotalCoopCount;                   //<--- 코옵 최대 개수
    public short m_sCurTotalCoopCount;                   //<--- 현재 설치 코옵 개수
    public short m_sMaxCoopObjectCount;            //<--- 코옵 물품 최대 개수
    public short m_sCurCoopObjectCount;			//<--- 현재 설치 코옵물품 개수
    public short m_sMaxMePaObjectCount;            //<--- 메파 물품 최대 개수
    public short m_sCurMePaObjectCount;			//<--- 현재 설치 메파 개수
    public byte m_byInsertHeartCount;                    //<--- 캐릭터가 마지막에 접속한 시간에 채워넣은 [서버가]  하트 수    
    public byte m_byReceiveHeartCount;                   //<--- 캐릭터의 수확으로 획득한 하트 수

	public byte m_byMaxHeartCount;				//<--- 저장할 수 있는 최대 하트 개수
	public long m_i64CoopReFillTime;                     //<--- 코옵 물건 다시 채우는 시간
	public CStoreBase()
	{

	}
};

public class CStoreFloorTile
{
    public int m_UKey;							//<--- 전체 타일
    public BaseTileInfo m_BaseTileInfo;				//<--- 타일 정보
};

class CStoreWallObject
{
    public int m_UKey;							//<--- 전체 타일
    public BaseTileInfo m_BaseTileInfo;				//<--- 타일 정보
    public byte m_byScale;						//<--- 크기 
};


public class CStoreNormalObject
{
    public int m_UKey;							//<--- 전체 타일
    public BaseTileInfo m_BaseTileInfo;				//<--- 타일 정보
    public byte m_byScale;						//<--- 크기
};

public class CStoreCoopObject
{
    public int m_UKey;							//<--- 전체 타일
    public BaseTileInfo m_BaseTileInfo;				//<--- 타일 정보
    public byte m_byScale;						//<--- 크기
    public int m_iCoop_UserKey;                           //<--- 코옵 친구 Ukey    
    public byte m_byCoop_Level;                      //<--- 코옵 레벨 복잡한 값 [ Object Level + QuestLevel ]
    public byte m_byCoop_State;                      //<--- 코옵 상태 - E_COOP_STATE
    public byte m_byBuildState;                     //<--- 건설 상태 - E_BULID_STATE
    public long m_timeHarvestTime;                   //<--- 수확시간
	public byte m_byPictureFlag;					//<--- 사진 표시 Flag

	public CStoreCoopObject()
	{

	}
};

public class CStoreMePaObject
{
    public int m_UKey;							      //<--- 전체 타일
    public BaseTileInfo m_BaseTileInfo;				  //<--- 타일 정보
    public byte m_byScale;						      //<--- 크기    
    public int m_iMenu_ID;                                  //<--- 메뉴 ID
    public int m_iMePa_UserKey;                           //<--- 메파 친구 Ukey
    public byte m_byMePa_State;                      //<--- 메파 상태 -E_MEPA_STATE
    public long m_timeHarvestTime;                   //<--- 수확시간
	public byte m_byPictureFlag;						//<--- 사진 표시 Flag
};

public class CChefStore
{
    public int m_iGemOjbect_Key;                    //<--- Key 값
    public BaseTileInfo m_BaseTileInfo;				  //<--- 타일 정보
    public byte m_byScale;						      //<--- 크기
    public byte m_byBuildState;                     //<--- 건설 상태 - E_BULID_STATE
    /// <summary>
    /// Recipe IDs and harvest times are parallel arrays indexed by the same queue slot, and both
    /// are left null until they are filled.
    /// </summary>
    public int[] m_iRecipeID;     //<--- 메뉴 ID
    public long[] m_i64Harvest_Time;//<--- 수확시간
};

public class CChefStoreReceipe
{
    public int m_iChefStore_ID;             //<--- 보석상자 ID
    public int m_iChefStore_Receipe_ID;     //<--- 보석상자에 등록된 레시피 ID
    /// <summary>
    /// Queue position 0 or 1. Slot 0 is served first (FIFO).
    /// </summary>
    public byte m_byChefStore_Receipe_INDEX; //<--- 보석상자 레시피 Queue [ 0 ~ 1] 0이 앞에 ( FIFO )
};
//친구리스트
public class CFriendList
{
    public int m_UKey;                              //<---전체 타일
    public string m_Name;                           //<---플레이어 닉네임 (*20)
    /// <summary>
    /// 0 means not playing, 1 means just active and 2 means active now.
    /// </summary>
    public byte m_byFriendState;        //<---친구 활동 상태 [ STATIC define 확인 ] 0: 게임안함, 1: 방금 활동, 2: 활동 중
    public int m_SupportPoint;                      //<---지원 포인트
    public byte m_byCoopState;                             //<---코옵상태 .. 빌 수 있냐 없냐 체크
    public byte m_byMepaCount;              //<----메파 체크 0이면 메파 돌려줌
    /// <summary>
    /// The count is 0 once every heart has been sent.
    /// </summary>
    public byte m_byHeartCount;                    //<---보내줘야하는 하트 개수	( 여기는 너 하트 있냐 X 00 다 보냈으면 0으로 보냄)
    /// <summary>
    /// Holds only one of two values, E_VISIT_FLAG_NONE or E_VISIT_FLAG_VISIT.
    /// </summary>
    public byte m_byVisitFlag;              //<----방문여부 -E_VISIT_FLAG_NONE과 E_VISIT_FLAG_VISIT 둘의 값만 있음
    public byte m_byNewFlag;                         //<----최신필드
    public byte m_byPictureFlag;			//<---- 사진 Flag
	public byte m_byLevel;
    public long m_i64Kakao_Key;
	public CFriendList() {
	}
};

public class CRandomFriend_Info
{
    public int m_iView_UserKey;					//<---- 보여지는 UserKey
    public byte m_byLevel;							//<---- 랜덤친구 레벨
    public string m_szID;							//<---- 랜덤친구 이름
    public byte m_byPictureFlag;					//<---- 랜덤친구 Picture Flag
};

//친구 코옵물건 상태
public class CFriendCoopState
{
    public int m_Friend_UserKey;                               //<---- UKEY
    public int m_CoopObjectKey;                               //<---- 코옵오브젝트 번호
    public int m_iCoopObject_ID;                                    //<---- 코옵 물건 으로 의뢰한 아이템
    public byte m_byCoopState;                               //<---- 코옵 상태
    public long m_FirstCoopFailTime;                                 //<---- 코옵 수주 실패 시간
    public long m_SecondCoopFailTime;
	public CFriendCoopState() {
	}
};

// 친구 코옵물건 완료 업적
public class CFriendCoopFinishState
{
    public int m_Friend_UserKey;                               //<---- UKEY
    public int m_CoopObjectKey;                               //<---- 코옵오브젝트 번호
    public string szID;
    public int m_iCoopObject_ID;                                    //<---- 코옵 물건 으로 의뢰한 아이템
    public byte m_byCoopState;
};
/// <summary>
/// Weekly secret-recipe progress. Both arrays have 5 slots to match the 5 possible completions. A
/// recipe count of 0 means no final payout.
/// </summary>
public class CSecretRecipe_Book
{    
    //최종 지급은 주마다 지급한다.	byRecipeCount가 0이면 지급 금지 크리스마스 이후에 필요할 수 있으니 지우진 말고 사용못하게 한다.
    public byte m_byCur_Recipe_Count;      //<--- 현재 달성한 스칼렛 업적 수    
    public int[] m_iSecret_Cook_ID;           //<--- 최대 달성시 5회    
    public short[] m_sSecret_Cook_Count;     //<--- 스칼렛 요리 팔은 수	 -- 달성 하기 위한조건
	public CSecretRecipe_Book() {
		m_iSecret_Cook_ID			= new int[5];
		m_sSecret_Cook_Count			= new short[5];
	}
};
public class CFinishQuest
{
    /// <summary>
    /// Five finished-quest slots, where 0 marks an empty slot.
    /// </summary>
    public int[] m_iFinishQuestID;				// QuestID , 0이 없는 값 [ NSP : testTable 을 참고한다]	( Reward 를 위한 값 )
	public CFinishQuest() {
		m_iFinishQuestID					= new int[5];
	}
};
/// <summary>
/// Quest-in-progress arrays are parallel: index i in each array describes the same quest, across 5
/// slots. The repeat quest is kept in separate scalar fields.
/// </summary>
public class CIngQuest
{
    public int[] m_iIngQuestID;					// QuestInfo 참고 [ 존재 하지 않으면 0 ]
    public byte[] m_byQuestState;					// 0 ~ 2
    public int[] m_sIngCount;					// 0 ~ MaxCount ( DB 나누기 가계부 참고 ) - NSP : Nsp 레시피 참고
    public int[] m_sMaxCount;				// DB 나누기 가계부 참고 - NSP : Nsp 레시피 참고
    public int m_iRepeatIngQuestID;					// QuestInfo 참고	( 반복 )
    public byte m_byRepeatQuestState;				// 0 ~ 2			( 반복 )	
    public int m_sRepeatIngCount;				// 0 ~ MaxCount		( 반복 )
    public int m_sRepeatMaxCount;			// DB 나누기 가계부 참고
	public CIngQuest() {
		m_iIngQuestID				= new int[5];
		m_byQuestState				= new byte[5];
		m_sIngCount					= new int[5];
		m_sMaxCount					= new int[5];
	}
};

/// <summary>
/// Timed constant quest with 4 parallel slots. The reply handlers treat slot 0 as the main quest
/// and slots 1 to 3 as its sub-quests. The state of slot 0 decides how a load reply is applied.
/// </summary>
public class CAlways_LimitQuest {
	public int[] m_iIngQuestID;					// QuestInfo 참고 [ 존재 하지 않으면 0 ]
	public byte[] m_byQuestState;					// 0 ~ 2
	public int[] m_sIngCount;					// 0 ~ MaxCount ( DB 나누기 가계부 참고 ) - NSP : Nsp 레시피 참고
	public int[] m_sMaxCount;				// DB 나누기 가계부 참고 - NSP : Nsp 레시피 참고
	public long m_i64Quest_ActionTime;
	public long m_i64Quest_EndTime;					//<---- 다음 종료시간( 제한시간을 넘기면 사용불가상태)
	public long m_i64Quest_NextTime;				//<-- 다음 생성시간
	public CAlways_LimitQuest() {
		m_iIngQuestID				= new int[4];
		m_byQuestState				= new byte[4];
		m_sIngCount					= new int[4];
		m_sMaxCount					= new int[4];

		m_i64Quest_ActionTime = 0;
		m_i64Quest_EndTime = 0;
		m_i64Quest_NextTime = 0;

		// Clears every slot to 0 so that an unfilled slot reads as "no quest".
		for (byte i = 0; i < 4; ++i) {
			m_iIngQuestID[i] = 0;
			m_byQuestState[i] = 0;
			m_sIngCount[i] = 0;
			m_sMaxCount[i] = 0;
		}
	}
};
/// <summary>
/// Same 4-slot timed-quest layout as CAlways_LimitQuest, tied to one friend.
/// </summary>
public class CSocial_LimitQuest
{
    public int m_iFriendKey;					// 친구 Key 
    public string m_tstrFrindID;				// 친구 ID
    public byte m_byPictureFlag;				// PictureFlag
    public byte m_bySex;						// 성별
    public int[] m_iIngQuestID;				// QuestInfo 참고 [ 존재 하지 않으면 0 ]
    public byte[] m_byQuestState;					// 0 ~ 2
    public int[] m_sIngCount;					// 0 ~ MaxCount ( DB 나누기 가계부 참고 ) - NSP : Nsp 레시피 참고
    public int[] m_sMaxCount;				// DB 나누기 가계부 참고 - NSP : Nsp 레시피 참고
    public long m_i64Quest_ActionTime;			
    public long m_i64Quest_EndTime;					//<---- 다음 종료시간( 제한시간을 넘기면 사용불가상태)
    public long m_i64Quest_NextTime;						//<-- 다음 생성시간
	public CSocial_LimitQuest() {
		m_iFriendKey = 0;
		m_bySex = 0;
		m_iIngQuestID				= new int[4];
		m_byQuestState				= new byte[4];
		m_sIngCount					= new int[4];
		m_sMaxCount					= new int[4];

		m_i64Quest_ActionTime = 0;
		m_i64Quest_EndTime = 0;
		m_i64Quest_NextTime = 0;


		for (byte i = 0; i < 4; ++i) {
			m_iIngQuestID[i] = 0;
			m_byQuestState[i] = 0;
			m_sIngCount[i] = 0;
			m_sMaxCount[i] = 0;
		}
	}
};
//옵션 Flag
public class COptionFlag
{
    public byte m_byCoop_Request;             //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_CHECK_FLAG_RECEIVE
    public byte m_byCoop_Reward;              //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_CHECK_FLAG_RECEIVE
    public byte m_byMepa_Request;             //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_CHECK_FLAG_RECEIVE
    public byte m_byNew_Gift;                 //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_NEW_GIFT          /  E_OPTION_NEW_SEND_GIFT           /  E_OPTION_NEW_TOTAL_GIFT          /  E_OPTION_NEW_TOTAL_SEND_GIFT
    public byte m_byNew_Msg;                  //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_NEW_MSG
    public byte m_byAdd_Me;                   //<--- E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_BE_ADDED
    public byte m_byGameConnect;              //<--- E_OPTION_CHEKC_FLAG_NONE  /  E_GAME_CONNECT
    public byte m_byShow_Picture_Flag;        //<--- 사진 보여주기 E_OPTION_CHECK_FLAG_NONE  /  E_OPTION_SHOW_PICTURE
    
    /// <summary>
    /// Writes every option flag in one log line, and only when logging is on.
    /// </summary>
    public void __Log(string _desc)
    {
        if (Util.IsLoging)
        {
            Util.Log(_desc + " [ Option ]\n m_byCoop_Request :" + m_byCoop_Request
                + "\n m_byCoop_Reward :" + m_byCoop_Reward
                + "\n m_byMepa_Request :" + m_byMepa_Request
                + "\n m_byNew_Gift :" + m_byNew_Gift
                + "\n m_byNew_Msg :" + m_byNew_Msg
                + "\n m_byAdd_Me :" + m_byAdd_Me
                + "\n m_byGameConnect:" + m_byGameConnect
                + "\n m_byShow_Picture_Flag:" + m_byShow_Picture_Flag
                );
        }
    }
};

//중국 랭킹
public class CRoseRanking
{
	public int  m_iRankNumber;              //<--- 순위
	public int  m_iUserKey;			   //<--- 캐릭터Ukey
    public string m_szID;                   //<--- 캐릭터ID
    public byte m_byPictureFlag;            //<--- 그림플래그
    public byte m_byShow_Picture_Flag;              //<--- 버튼 표시 Flag
	public int	m_iRoseCount;				//<--- 장미 개수
	public CRoseRanking() {}
};
public class CGuestBook
{
    public int iGuestBook_Key;          //<--- 방명록 글 번호
    public int iSendUserKey;            //<--- 방명록을 작성한 유저 ukey
    public string szID;                 //<--- 보낸사람 ID
    public byte byPictureFlag;          //<--- 보낸사람의 그림사진
    public string szMessage;            //<--- 쓴말
    /// <summary>
    /// 0 means a normal post and 1 means a secret post.
    /// </summary>
    public byte byIsSecret;             //<--- 비밀글 여부 0:평범 1:비밀
    public byte byShow_Picture_Flag;    //<--- 사진 보여주기 
    public long i64SendTime;            //<--- 방명록 작성 시간   
    public byte byLevel;
    public CGuestBook() { }
};

public class CFreeBoard
{
    public int iCommentKey;             //<--- 댓글 번호
    public int iUser_Key;               //<--- 쓴 유저 Ukey
    public string szID;                 //<--- 보낸사람 ID
    public byte byPictureFlag;          //<--- 보낸사람의 그림사진
    public string szMessage;            //<--- 쓴말
    public long i64CommentTime;           //<--- 댓글 작성 시간
    public byte byShow_Picture_Flag;    //<--- 사진 보여주기 
    public byte byLevel;
    public CFreeBoard() { }
};

public class CFriendRoseRank
{
    public int m_iFriend_UserKey;          //<--- 친구 Ukey
    public string m_szFriendID;            //<--- 친구 ID
    public byte m_byFriendState;     //<--- 친구 활동 상태 [ 0: 게임안함, 1: 방금 접속, 2: 게임중
    public byte m_byLevel;                 //<--- 친구 레벨
    public int	m_iRoseCount;				//<--- 장미 개수
    public byte m_byPictureFlag;           //<--- 사진 보여주기
    public byte byShow_Picture_Flag;			  //<--- 버튼 표시 Flag
	public CFriendRoseRank() {}
};

//중국 랭킹
public class CSocialPointRanking
{
	public int  m_iRankNumber;              //<--- 순위
	public int  m_iUserKey;			   //<--- 캐릭터Ukey
    public string m_szID;                   //<--- 캐릭터ID
    public byte m_byLevel;                  //<--- 유저 레벨
    public int m_iSocialPoint;              //<--- 소셜 포인트
    public byte m_byPictureFlag;            //<--- 그림플래그
    public byte m_byShow_Picture_Flag;              //<--- 버튼 표시 Flag
	public CSocialPointRanking() {}
};

public class CFriendSocialPointRank
{
    public int m_iFriend_UserKey;          //<--- 친구 Ukey
    public string m_szFriendID;            //<--- 친구 ID
    public byte m_byFriendState;     //<--- 친구 활동 상태 [ 0: 게임안함, 1: 방금 접속, 2: 게임중
    public byte m_byLevel;                 //<--- 친구 레벨
    public int  m_iSocialPoint;              //<--- 소셜 포인트 값
    public byte m_byPictureFlag;           //<--- 사진 보여주기
    public byte byShow_Picture_Flag;			  //<--- 버튼 표시 Flag
	public CFriendSocialPointRank() {}
};

//중국 랭킹
public class CExpRanking
{
	public int  m_iRankNumber;              //<--- 순위
	public int  m_iUserKey;			   //<--- 캐릭터Ukey
    public string m_szID;                   //<--- 캐릭터ID
    public byte m_byLevel;
    public int m_iExp;
    public byte m_byPictureFlag;            //<--- 그림플래그
    public byte m_byShow_Picture_Flag;              //<--- 버튼 표시 Flag
    public CExpRanking() { }
};

public class CFriendExpRank
{
    public int m_iFriend_UserKey;          //<--- 친구 Ukey
    public string m_szFriendID;            //<--- 친구 ID
    public byte m_byFriendState;     //<--- 친구 활동 상태 [ 0: 게임안함, 1: 방금 접속, 2: 게임중
    public byte m_byLevel;                 //<--- 친구 레벨
    public int m_iExp;
    public byte m_byPictureFlag;           //<--- 사진 보여주기
    public byte byShow_Picture_Flag;			  //<--- 버튼 표시 Flag
    public CFriendExpRank() { }
};
