/*
 * Decodes one page of board comments and hands it to the social window's board tab. The
 * constructor reads eCommentLoadCount.Default entries into the array whatever byArrayCount says,
 * so the wire layout has a fixed size. Process uses only the first byArrayCount entries. It
 * registers each writer's picture flags with the friend picture URL manager before calling
 * Recv_MC_LOAD_COMMENT. Loading is hidden on both success and failure.
 */
using UnityEngine;

public class PK_MC_LOAD_COMMENT : PACKET
{
	public byte	byResult;		// eAnsCode	
	public byte byPage;
	public byte byArrayCount;	//Array Count
	
	/// <summary>
	/// Has five slots; after a load only the first byArrayCount of them are meant to be read.
	/// </summary>
	public CFreeBoard[] cFreeBoard = new CFreeBoard[5];
	public byte byLanguage_Code;

    public  PK_MC_LOAD_COMMENT( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out byResult );
		GetData( out byPage  );
		GetData( out byArrayCount );

		for (int i =0;i<(int)eCommentLoadCount.Default;i++)
			GetData(out cFreeBoard[i]);

        GetData(out byLanguage_Code);

		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() byResult= " + (eAnsCode)byResult
				+ "\n byLanguage_Code= " + (int)byLanguage_Code  
				+ " / (eLanguage )=" + (eLanguage)byLanguage_Code
				+ "\n byPage  =" + byPage
				+ "\n byArrayCount  =" + byArrayCount
				);          
			
        }

		C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );		

		if(byResult == (int)eAnsCode.MIN)
		{
			for (int i = 0; i < byArrayCount; i++)			
				Global.m_FriendPictureURLMgr.Add(cFreeBoard[i].iUser_Key, cFreeBoard[i].byPictureFlag, cFreeBoard[i].byShow_Picture_Flag);

			((Tap_Board)c.GetTap( eTaps.Board )).Recv_MC_LOAD_COMMENT(this);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, byResult);

        }

		UiMain.Show_Loading(false);
    }
}
