using System;
using System.IO;

/// <summary>
/// Base of every game-server packet (PK_CM_* / PK_CLb_* requests, PK_MC_* / PK_LbC_* answers).
/// Wire format: an 8-byte little-endian header [u16 Mark][u16 CheckSum][u16 size][u16 ptcl], where
/// size counts the header too, then the body fields in the order SetData writes / GetData reads them.
/// NetServer fills Mark and CheckSum when it sends (MakePacketMark) and checks them when it receives.
/// </summary>
public class PACKET
{
	/// <summary>
	/// Result byte of the answers. Every handler treats 1 as success, under whichever name it uses.
	/// </summary>
	public enum eAnsCode : byte
	{
		eSUCCESS						= 1,
		Success							= 1,
		ANS_SUCCESS						= 1,
		E_ANS_SUCCESS					= 1,
		eOK								= 1,
		eNormal							= 1,
		MIN								= 1,

		INVALID_PACKET					= 5,	// PK_MC_SELL_SECRET_RECIPE
		INVALID_USER_KEY				= 6,
		OVER_COUNT						= 7,
		Lack_Candy						= 8,
		GIFT_LEVEL_NOT_ENOUGH			= 9,
		FAIL_COOP_NOT_OPEN				= 10,

		eFAIL_NOT_ENOUGH_COIN			= 20,
		eFAIL_NOT_ENOUGH_CANDY			= 21,
		eFAIL_NOT_ENOUGH_HEART			= 22,
		eNOT_EXIST_YOUR_COIN			= 23,
		eNOT_EXIST_YOUR_CANDY			= 24,
		eNothingCandy					= 25,
		eFAIL_NOT_EXIST_USER			= 26,
		eFAIL_NOTALONE					= 27,
		eFAIL_MAX_CNT					= 28,
		eFAIL_INVALID_TIME				= 29,
		eFAIL_CHECKTIME					= 30,
		eFAIL_NOT_VALID_HARVEST			= 31,
		eFAIL_INVALID_RECEIPT			= 32,
		eFAIL_INVALID_RECEIPT_PACKAGE	= 33,
		eTEST_USER_ONLY_NOT_LIVE		= 34,
		eLIVE_USER_ONLY_NOT_TEST		= 35,

		eFAIL_SYSTEM					= 42,	// PK_MC_BUY_ETC_ITEM (38 = client too old and 46 are used as bare numbers)

		eInventory_Full					= 50,
		eIsNotInven						= 51,
		eTOOL_REMOVE_FAIL				= 52,
		eMATERIAL_REMOVE_FAIL			= 53,
		eSUCCESS_BUT_NEED_ADD_MATERIAL	= 54,
		e_Fail_UsingChef				= 55,
		e_Fail_NotUsingChef				= 56,

		eFAIL_NOT_ENOUGH_NEWMEPA		= 65,	// PK_MC_BUY_ETC_ITEM

		E_ANS_NOT_ENOUGH_CANDY			= 70,
		E_ANS_SELL_NOT_TRADE_STATE		= 71,
		E_ANS_SELL_NOT_ENOUGH_MATERIAL	= 72,
		E_ANS_QUEST_PROGRESS			= 73,
		E_ANS_QUEST_COMPLETE_FAIL		= 74,
	}

	// 기본 헤더
	public ushort	Mark;				// 0xE000 + (sequence << 5) + key
	public ushort	CheckSum;			// sum of bytes [4, size), masked
	public ushort	size;				// 패킷 길이 (헤더 포함)
	public int		ptcl;				// 프로토콜 번호 (u16 on the wire)

	public byte[]	byteBuffer;			// body of a received packet, without the header
	private MemoryStream ms;
	private BinaryReader br;
	private BinaryWriter bw;


	public PACKET()
	{
	}

	/// <summary>
	/// Reads the 8-byte header at the stream's position.
	/// </summary>
	public PACKET(MemoryStream _ms)
	{
		BinaryReader tempbr = new BinaryReader(_ms);

		Mark		= tempbr.ReadUInt16();
		CheckSum	= tempbr.ReadUInt16();
		size		= tempbr.ReadUInt16();
		ptcl		= tempbr.ReadUInt16();
	}

	public int GetMark()			{	return Mark & 0xE000;			}
	public int GetSequenceNum()		{	return (Mark >> 5) & 0x7F;		}

	//응답
	protected void Initialize_ANS(ref PACKET data)
	{
		ms		= new MemoryStream(data.byteBuffer);
		br		= new BinaryReader(ms);

		ptcl	= data.ptcl;
		size	= data.size;
	}

	protected void Release_ANS()
	{
		br.Close();
		ms.Close();
	}

	//요청
	protected void Initialize_REQ()
	{
		ms	= new MemoryStream();
		bw	= new BinaryWriter(ms);

		// Mark, CheckSum and size are placeholders here: Release_REQ patches the size and
		// NetServer.MakePacketMark writes Mark and CheckSum over offset 0.
		bw.Write((ushort)0);
		bw.Write((ushort)0);
		bw.Write((ushort)0);
		bw.Write((ushort)ptcl);
	}

	protected void Release_REQ(ref NetServer pNetMgr)
	{
		if (pNetMgr == null)
		{
			return;
		}
		if (!pNetMgr.IsConnected())
		{
			Util.Log("pNetMgr.Is not Connected, name :" + pNetMgr.m_strName + ", ptcl :" + ptcl);
			return;
		}

		size = (ushort)ms.Length;
		bw.Seek(4, SeekOrigin.Begin);
		bw.Write(size);
		// The cursor goes back to 0 so that MakePacketMark overwrites Mark and CheckSum in place.
		bw.Seek(0, SeekOrigin.Begin);

		pNetMgr.FlushSendBuffer(ref ms, ref bw);
		bw.Close();
		ms.Close();
		Util.__Packet_Log(ptcl, true);
	}


	protected void GetData(out byte _data)		{	_data = br.ReadByte();		}
	protected void GetData(out short _data)		{	_data = br.ReadInt16();		}
	protected void GetData(out int _data)		{	_data = br.ReadInt32();		}
	protected void GetData(out long _data)		{	_data = br.ReadInt64();		}

	/// <summary>
	/// A string field is _size UTF-16 code units (2 * _size bytes), read up to the first NUL.
	/// </summary>
	protected void GetData(out string _data, int _size)
	{
		byte[] tempString = br.ReadBytes(_size * 2);
		_data = NetUtil.ByteArrayToStringUniCode(tempString);
	}

	protected void GetData(out CUserIndex _data)
	{
		_data = new CUserIndex();
		GetData(out _data.m_sGameDBID);
		GetData(out _data.m_sSubGameID);
		GetData(out _data.m_iSubGameUID);
		GetData(out _data.m_UKey);
	}

	protected void GetData(out BaseTileInfo _data)
	{
		_data = new BaseTileInfo();
		GetData(out _data.m_Item_ID);
		GetData(out _data.m_sPosX);
		GetData(out _data.m_sPosY);
		GetData(out _data.m_byDir);
	}

	protected void GetData(out COptionFlag _data)
	{
		_data = new COptionFlag();
		GetData(out _data.m_byCoop_Request);
		GetData(out _data.m_byCoop_Reward);
		GetData(out _data.m_byMepa_Request);
		GetData(out _data.m_byNew_Gift);
		GetData(out _data.m_byNew_Msg);
		GetData(out _data.m_byAdd_Me);
		GetData(out _data.m_byGameConnect);
		GetData(out _data.m_byShow_Picture_Flag);
	}

	protected void GetData(out CIngQuest _data)
	{
		_data = new CIngQuest();
		for (int i = 0; i < 5; i++)	GetData(out _data.m_iIngQuestID[i]);
		for (int i = 0; i < 5; i++)	GetData(out _data.m_byQuestState[i]);
		for (int i = 0; i < 5; i++)	GetData(out _data.m_sIngCount[i]);
		for (int i = 0; i < 5; i++)	GetData(out _data.m_sMaxCount[i]);
		GetData(out _data.m_iRepeatIngQuestID);
		GetData(out _data.m_byRepeatQuestState);
		GetData(out _data.m_sRepeatIngCount);
		GetData(out _data.m_sRepeatMaxCount);
	}

	protected void GetData(out CAlways_LimitQuest _data)
	{
		_data = new CAlways_LimitQuest();
		for (int i = 0; i < 4; i++)	GetData(out _data.m_iIngQuestID[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_byQuestState[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_sIngCount[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_sMaxCount[i]);
		GetData(out _data.m_i64Quest_ActionTime);
		GetData(out _data.m_i64Quest_EndTime);
		GetData(out _data.m_i64Quest_NextTime);
	}

	protected void GetData(out CSocial_LimitQuest _data)
	{
		_data = new CSocial_LimitQuest();
		GetData(out _data.m_iFriendKey);
		GetData(out _data.m_tstrFrindID, 13);
		GetData(out _data.m_byPictureFlag);
		GetData(out _data.m_bySex);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_iIngQuestID[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_byQuestState[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_sIngCount[i]);
		for (int i = 0; i < 4; i++)	GetData(out _data.m_sMaxCount[i]);
		GetData(out _data.m_i64Quest_ActionTime);
		GetData(out _data.m_i64Quest_EndTime);
		GetData(out _data.m_i64Quest_NextTime);
	}

	protected void GetData(out CRoseRanking _data)
	{
		_data = new CRoseRanking();
		GetData(out _data.m_iRankNumber);
		GetData(out _data.m_iUserKey);
		GetData(out _data.m_szID, 13);
		GetData(out _data.m_byPictureFlag);
		GetData(out _data.m_byShow_Picture_Flag);
		GetData(out _data.m_iRoseCount);
	}

	protected void GetData(out CGuestBook _data)
	{
		_data = new CGuestBook();
		GetData(out _data.iGuestBook_Key);
		GetData(out _data.iSendUserKey);
		GetData(out _data.szID, 13);
		GetData(out _data.byPictureFlag);
		GetData(out _data.szMessage, 121);
		GetData(out _data.byIsSecret);
		GetData(out _data.byShow_Picture_Flag);
		GetData(out _data.i64SendTime);
		GetData(out _data.byLevel);
	}

	protected void GetData(out CFreeBoard _data)
	{
		_data = new CFreeBoard();
		GetData(out _data.iCommentKey);
		GetData(out _data.iUser_Key);
		GetData(out _data.szID, 13);
		GetData(out _data.byPictureFlag);
		GetData(out _data.szMessage, 121);
		GetData(out _data.i64CommentTime);
		GetData(out _data.byShow_Picture_Flag);
		GetData(out _data.byLevel);
	}

	protected void GetData(out CFriendRoseRank _data)
	{
		_data = new CFriendRoseRank();
		GetData(out _data.m_iFriend_UserKey);
		GetData(out _data.m_szFriendID, 13);
		GetData(out _data.m_byFriendState);
		GetData(out _data.m_byLevel);
		GetData(out _data.m_iRoseCount);
		GetData(out _data.m_byPictureFlag);
		GetData(out _data.byShow_Picture_Flag);
	}


	protected void SetData(ref byte _data)		{	bw.Write(_data);		}
	protected void SetData(ref short _data)		{	bw.Write(_data);		}
	protected void SetData(ref int _data)		{	bw.Write(_data);		}
	protected void SetData(ref long _data)		{	bw.Write(_data);		}
	protected void SetData(ref float _data)		{	bw.Write(_data);		}

	/// <summary>
	/// Writes nCharCount UTF-16 code units (2 * nCharCount bytes): the text is cut to
	/// nCharCount - 1 characters and padded with NUL. A null string goes out as an empty field.
	/// </summary>
	protected void SetData(ref string _data, int nCharCount)
	{
		bw.Write(NetUtil.StringToByteArrayUniCode(_data == null ? string.Empty : _data, nCharCount * 2));
	}

	/// <summary>
	/// One byte per character, nByteCount bytes (receipt and CPI codes, plain ASCII).
	/// </summary>
	protected void SetData_Test(ref string _data, int nByteCount)
	{
		bw.Write(NetUtil.StringToByteArray(_data == null ? string.Empty : _data, nByteCount));
	}

	protected void SetData(ref CUserIndex _data)
	{
		SetData(ref _data.m_sGameDBID);
		SetData(ref _data.m_sSubGameID);
		SetData(ref _data.m_iSubGameUID);
		SetData(ref _data.m_UKey);
	}

	protected void SetData(ref BaseTileInfo _data)
	{
		SetData(ref _data.m_Item_ID);
		SetData(ref _data.m_sPosX);
		SetData(ref _data.m_sPosY);
		SetData(ref _data.m_byDir);
	}

	protected void SetData(ref COptionFlag _data)
	{
		SetData(ref _data.m_byCoop_Request);
		SetData(ref _data.m_byCoop_Reward);
		SetData(ref _data.m_byMepa_Request);
		SetData(ref _data.m_byNew_Gift);
		SetData(ref _data.m_byNew_Msg);
		SetData(ref _data.m_byAdd_Me);
		SetData(ref _data.m_byGameConnect);
		SetData(ref _data.m_byShow_Picture_Flag);
	}

	protected void SetData(ref CAlways_LimitQuest _data)
	{
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_iIngQuestID[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_byQuestState[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_sIngCount[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_sMaxCount[i]);
		SetData(ref _data.m_i64Quest_ActionTime);
		SetData(ref _data.m_i64Quest_EndTime);
		SetData(ref _data.m_i64Quest_NextTime);
	}

	protected void SetData(ref CSocial_LimitQuest _data)
	{
		SetData(ref _data.m_iFriendKey);
		SetData(ref _data.m_tstrFrindID, 13);
		SetData(ref _data.m_byPictureFlag);
		SetData(ref _data.m_bySex);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_iIngQuestID[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_byQuestState[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_sIngCount[i]);
		for (int i = 0; i < 4; i++)	SetData(ref _data.m_sMaxCount[i]);
		SetData(ref _data.m_i64Quest_ActionTime);
		SetData(ref _data.m_i64Quest_EndTime);
		SetData(ref _data.m_i64Quest_NextTime);
	}

	/// <summary>
	/// The string widths are not stated by the code: 40 for the order code (as the receipt's
	/// order id), 64 / 30 / 10 for number, model and version (as the payment channel's connect).
	/// </summary>
	protected void SetData(ref CLog_LspPayment _data)
	{
		SetData(ref _data.iUkey);
		SetData(ref _data.byMarket_Type);
		SetData(ref _data.sCurrency_Num);
		SetData(ref _data.pTransationCode, 40);
		SetData(ref _data.iItemID);
		SetData(ref _data.iItemCount);
		SetData(ref _data.fAmount);
		SetData(ref _data.tchPhone_Number, 64);
		SetData(ref _data.tchPhone_Model, 30);
		SetData(ref _data.tchApp_Ver, 10);
	}

	virtual public void Process()	{}
	virtual public void Send()		{}
}
