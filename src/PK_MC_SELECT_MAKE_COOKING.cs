/// <summary>
/// Applies the answer to choosing a dish to cook on a mepa building. Process first hides loading
/// and passes ptcl to NetworkCheckingMgr, then syncs coin and candy to the server on success and on
/// both not-enough answers. On success it looks up the building by m_UKey as a Mepa entry. If it is
/// found, Process hides its balloons, starts production with the menu and harvest time, and resets
/// the coop state and friend info. It then reports the dish to QuestMgr. Failures get their own
/// popups.
/// </summary>
public class PK_MC_SELECT_MAKE_COOKING : PACKET
{
    public byte m_AnsCode;
    public int m_UKey;
    public BaseTileInfo m_BaseTileInfo;
    public int m_Menu_ID;

    /// <summary>
    /// The secret, chef and grade fields are read to keep the packet order, but Process only logs
    /// them.
    /// </summary>
    public byte bySecretFlag;
    public byte byChefID;
    public byte bySecretSlot;
    public short sSecretCurCount;

    public int m_Coin;
    public int m_Candy;
    public long m_Harvest_Time;
    public byte byMenuGrade;

    public PK_MC_SELECT_MAKE_COOKING(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);

        GetData(out m_UKey);

        GetData(out m_BaseTileInfo);

        GetData(out m_Menu_ID);

        GetData(out bySecretFlag);
        GetData(out byChefID);
        GetData(out bySecretSlot);
        GetData(out sSecretCurCount);


        GetData(out m_Coin);
        GetData(out m_Candy);

        GetData(out m_Harvest_Time);

        GetData(out byMenuGrade);


        Release_ANS();
    }

    public override void Process()
    {
        UiMain.Show_Loading(false);
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode 
                + "\n m_Menu_ID: " + m_Menu_ID
                + "\n bySecretSlot: " + bySecretSlot
                + "\n byChefID: " + byChefID
                + "\n sSecretCurCount: " + sSecretCurCount

                + "\n Coin : " + m_Coin
                + "\n m_Candy : " + m_Candy
                + "\n byMenuGrade : " + byMenuGrade

                );
        }

        eAnsCode AnsCode = (eAnsCode)m_AnsCode;

        if (AnsCode == eAnsCode.eSUCCESS
            || AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY
            || AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(m_Candy);
        }

        // 서버 응답
        if (AnsCode == eAnsCode.eSUCCESS)
        {
            BuildingData bdData = BuildingMgr.IsExist(m_UKey, eDbType.Mepa);
            if (bdData != null)
            {
                bdData.Hide_BalloonUI_All();

                // Unlike the chef store answers, this passes the absolute harvest time rather than
                // a remaining time.
                bdData.Set_Info(m_Menu_ID, m_Harvest_Time, eBS_ByServer._2_Producing);
                bdData.Set_CoopState(eCoopState.Normal);
                bdData.Initialize_FriendInfo();
            }

            // Runs even when no building with that key is found.
            QuestMgr.Checking_MakeCook(m_Menu_ID);
        }
        else if (AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
            MsgBox.Popup(70000000);
        }
        else if (AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }


    }
}
