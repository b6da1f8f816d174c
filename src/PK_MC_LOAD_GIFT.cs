/*
 * Decodes a single gift-box entry from a paged gift list and passes it to the gift tab. Each
 * answer carries one gift together with the list type, the page and byFinish_Flag, which is 1 on
 * the last entry of the requested type, so a full list arrives as a series of these packets. On
 * success the packet instance itself is handed to Tap_Gift.Recv_PK_MC_LOAD_GIFT, and on failure
 * the generic popup is shown. The loading indicator is hidden either way.
 */
using UnityEngine;

public class PK_MC_LOAD_GIFT : PACKET
{
    public byte m_AnsCode;		// eAnsCode
    public byte byGiftType;
    public byte byPage;
	public byte byFinish_Flag;		//요청하는 타입의 데이타 끝인지 체크,0:아직 남아있음, 1:마지막 데이터

    public int iGiftKey;
	public int iSendUser_Key; 
	public string szID;		
	public byte byPictureFlag;		//0:기본 그림  1:트위터 kakao 이미지
	public int m_ProductCode;
	public string szMessage;
	public long i64SendTime;
	public byte byAcceptFlag; //0:수락 안함, 1:수락 함
    public byte byNewFlag;		// 0.그대로, 1.New 표시나오게 해줌 
    public byte byShow_Picture_Flag;		//0:기본 그림  1:친구들 이미지

    public PK_MC_LOAD_GIFT( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode );
		GetData( out byGiftType);	    
		GetData( out byPage);
		GetData( out byFinish_Flag);

		GetData( out iGiftKey);
		GetData( out iSendUser_Key);
		GetData( out szID, 13);
		GetData( out byPictureFlag);
		GetData( out m_ProductCode);
		// The message is read with a fixed length of 121, after the 13-length sender ID; changing
		// either length shifts every later field.
		GetData( out szMessage, 121);
		GetData( out i64SendTime );
		GetData( out byAcceptFlag);
		GetData( out byNewFlag);
		GetData( out byShow_Picture_Flag);

		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() AnsCode: " + (eAnsCode)m_AnsCode
				+ "\n i64GiftKey: " + iGiftKey
				+ "\n byFinish_Flag: " + byFinish_Flag 
				+ "\n byPage: " + byPage  
				+ "\n byGiftType: " + byGiftType                    
				+ "\n byAcceptFlag: " + byAcceptFlag   
				+ "\n i64SendUser_Key: " + iSendUser_Key
				+ "\n szID: " + szID
				+ "\n m_ProductCode: " + m_ProductCode
				+ "\n szMessage: " + szMessage
				+ "\n i64SendTime: " + i64SendTime 
				+ "\n byNewFlag: " + byNewFlag
				+ "\n byShow_Picture_Flag: " + byShow_Picture_Flag
				);               
        }

        if(m_AnsCode == (int)eAnsCode.MIN)
		{
			C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );
			// The gift tab is looked up under eTaps.UnderButton_Max, the same key the receive-gift
			// handler uses.
			Tap_Gift t = (Tap_Gift)c.GetTap( eTaps.UnderButton_Max );
			t.Recv_PK_MC_LOAD_GIFT(this);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);

        }

		UiMain.Show_Loading(false);
    }
}
