/*
 * Handles the answer to selling a secret recipe from a chef's slot. Process compares the result
 * with literal codes. Results 1 and 5 both apply the server's coin total without a popup, and any
 * other value shows the failure popup. Loading is hidden in all cases.
 */
using UnityEngine;

public class PK_MC_SELL_SECRET_RECIPE : PACKET
{
	public byte	 byResult;
	public byte  m_ChefID;
	public byte  m_SlotNumber;
	public int   iTotalCoin;
	
	public  PK_MC_SELL_SECRET_RECIPE( ref PACKET data )
    {
		Initialize_ANS( ref data );
		GetData( out byResult );
		GetData( out m_ChefID );
		GetData( out m_SlotNumber );
		GetData( out iTotalCoin );
		Release_ANS();
    }

    public override void Process()
    {

        if (Util.IsLoging)
        {
            string s = GetType().ToString();
            Util.Log(s + " Process() AnsCode: " + (eAnsCode) byResult
				+ "\n ChefID : " + m_ChefID
				+ "\nSlotNumber : " + m_SlotNumber
                );
        }

        if (byResult == 1)
        {
			Global.m_MyInfo.SetCoin(iTotalCoin);						

		}
		else if ( byResult == 5 ) //eAnsCode.INVALID_PACKET 
		{
			Global.m_MyInfo.SetCoin(iTotalCoin);	
		}
		else
		{			
			MsgBox.Popup_FAIL(ptcl, byResult);
		}

		UiMain.Show_Loading( false );
    }

}
