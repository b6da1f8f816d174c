/// <summary>
/// Reads the server's answer to buying a chef store building and applies it to local state. The
/// constructor pulls each field off the incoming PACKET between Initialize_ANS and Release_ANS, so
/// the read order must match the order the server writes. Process logs the received values beside
/// the current local ones. On success it overwrites coin, candy, exp, deco point and heart with the
/// server totals and asks BuildingMgr to turn the preview into a real building. The two not-enough
/// answers each open their own popup, and any other code goes to Popup_FAIL.
/// </summary>
public class PK_MC_BUY_CHEF_STORE : PACKET 
{
	public byte byResult;
	public int m_ChefBuild_Key;
	public BaseTileInfo m_BaseTileInfo;
	public byte m_byScale;
	public int m_Coin;
	public int m_Candy;
	public int m_TotalHeart;
	public int m_Exp;
	public int m_DecoPoint;
	public long m_HarvestTime;
	
	public PK_MC_BUY_CHEF_STORE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		GetData(out m_ChefBuild_Key);
		GetData(out m_BaseTileInfo);
		GetData(out m_byScale);
		GetData(out m_Coin);
		GetData(out m_Candy);
		GetData(out m_TotalHeart);
		GetData(out m_Exp);
		GetData(out m_DecoPoint);
		GetData(out m_HarvestTime);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		Util.Log( "PK_MC_BUY_CHEF_STORE Process() \n"
		         + " byResult : " + (eAnsCode)byResult
		         + ", m_ChefBuild_Key:" + m_ChefBuild_Key
		         + "\n m_BaseTileInfo : " + m_BaseTileInfo
		         + "\nm_byScale :" +m_byScale
		         + "\n Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin()
		         + "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy()
		         + "\n iTotalHeart=" + m_TotalHeart+ ", my:" + Global.m_MyInfo.GetHeartPoint()
		         + "\n Exp : " + m_Exp + ", my:" + Global.m_MyInfo.GetExp()
		         + "\n DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint()
		         + "\n m_HarvestTime= " + m_HarvestTime);
		
		if (byResult == (byte)eAnsCode.eSUCCESS)
		{
			UiMain.Show_Loading(false);
			
			Global.m_MyInfo.SetCoin(m_Coin);
			Global.m_MyInfo.SetCandy(m_Candy);
			
			// The delta must be taken before SetExp overwrites the local value; for example, local
			// 120 and packet 150 give plusExp 30, which Add_ByPreviewByServer receives.
			int plusExp = m_Exp - Global.m_MyInfo.GetExp();
			Global.m_MyInfo.SetExp(m_Exp);
			
			int plusDecoPoint = m_DecoPoint - Global.m_MyInfo.GetDecoPoint();
			Global.m_MyInfo.SetDecoPoint(m_DecoPoint);
			
			int plusTotalHeart = m_TotalHeart - Global.m_MyInfo.GetHeartPoint();
			Global.m_MyInfo.SetHeartPoint(m_TotalHeart);
			
			// 상점 복귀시 돈 캔디 반영을 위해
			UiMain.ShoprenewalAnsUpdate();
			
			// 성공
			bool bIsAdd = BuildingMgr.Add_ByPreviewByServer(m_ChefBuild_Key
			                                                , m_HarvestTime
			                                                , eBS_ByServer._1_Building
			                                                , plusExp
			                                                , plusDecoPoint
			                                                , 0);
			// A failed add only logs the item ID and returns, and the balances set above stay
			// applied.
			if (bIsAdd == false)
			{
				if (Util.IsLoging)
				{
					Util.Log("Can't Add m_Item_ID :" + m_BaseTileInfo.m_Item_ID);
				}
				return;
			}
		}
		else if (byResult == (int)eAnsCode.eFAIL_NOT_ENOUGH_COIN)
		{
			MsgBox.Popup(70000000);
		}
		else if(byResult == (int)eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
		{
			MsgBox.Popup_NotEnough_Candy(0);
		}
		else
		{
			MsgBox.Popup_FAIL(ptcl, byResult );
		}
		
	}
}
