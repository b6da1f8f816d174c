/*
 * Shows a sliding notice when a user, named by nickname, draws a prize. The constructor reads a
 * user key, a nickname read with length 13, a prize type and a value. Process turns the type and
 * value into prize text and formats it with the nickname. There is no answer code, so every
 * received alarm is shown.
 */
using UnityEngine;

public class PK_MC_GOTCHA_ALARM : PACKET
{
    public int iUKey = 0;
    public string tstrNick;
    public byte byReceive_ItemType = 0;
    public int iReceive_Value = 0;

    public PK_MC_GOTCHA_ALARM(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out iUKey);
        GetData(out tstrNick, 13);
        GetData(out byReceive_ItemType);
        GetData(out iReceive_Value);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process()"
                + "\n  iUKey = " + iUKey
                + "\n  tstrNick = " + tstrNick
                + "\n  byReceive_ItemType = " + byReceive_ItemType
                + "\n  iReceive_Value = " + iReceive_Value
            );
        }

        //코인후원 사용자님이 코인10을 뽑으셨습니다.
        //(사용자님이)+(nick)+(님이)+(전리품)+(을) 뽑으셨습니다.

        string sitem_icon = string.Empty;
        // For the four currency types the value is an amount placed after the type's icon; for
        // example, coin type with value 10 gives the coin icon followed by 10. For ItemType the
        // value is an item ID whose name is looked up. An unlisted type leaves the text empty, and
        // the popup is still shown.
        switch (byReceive_ItemType)
        {
            case (int)eReceive_Item_Type.CoinType:
                sitem_icon = FIcon._CoinIcon() + iReceive_Value;
                break;
            case (int)eReceive_Item_Type.CandyType:
                sitem_icon = FIcon._CandyIcon() + iReceive_Value;
                break;
            case (int)eReceive_Item_Type.PowdType:
                sitem_icon = FIcon._MagicPowder() + iReceive_Value;
                break;
            case (int)eReceive_Item_Type.HeartPointType:
                sitem_icon = FIcon._HeartPoint() + iReceive_Value;
                break;
            case (int)eReceive_Item_Type.ItemType:
                sitem_icon = csvLoader.m_string_item.GetName(iReceive_Value);
                break;
        }

        string str_1 = string.Format(csvLoader.m_string_common.GetName(70000516), tstrNick, sitem_icon);
        UiMain.Show_PopUp_Sliding(str_1);
    }
}
