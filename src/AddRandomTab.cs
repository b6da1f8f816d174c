/*
 * Random-recommendation tab. Refresh asks the server for recommended friends, and the answers
 * arrive through UpdateRandom. UpdateRandom adds a row only when the answer's try count matches
 * this tab's counter and the user is not already a friend. The counter is read from player info,
 * shown as "n/4", and at 4 no more requests are sent.
 */
using UnityEngine;

public class AddRandomTab : AddFriendBase
{
    UILabel mRandomTryCountText;
    byte mRandomTryCount;
    bool mLoaded;

    protected override void _InitOwn()
    {
        mRandomTryCountText = GameObject.Find ("ui_socialFind_txt_num").GetComponent<UILabel> ();
    }

    public override void Refresh(bool IsForce)
    {
        base.Refresh(IsForce);

        // A non-forced refresh does its work only once; later non-forced calls return after hiding
        // unused rows.
        if (!IsForce && mLoaded)
            return;

        mLoaded = true;

        mRandomTryCount = Global.m_MyInfo.m_RandomFriendCount;

        // The first non-forced refresh sends a flag-0 request, and only when the list is empty,
        // without changing the counter.
        if (IsForce == false)
        {
            if (0 == mCurListCount )
            {
                PK_CM_RECOMMEND_FRIEND Packet = new PK_CM_RECOMMEND_FRIEND();
                Packet.byLevel              = (byte)Global.m_MyInfo.GetLevel();
                Packet.byRecommend_Flag     = 0;
                Packet.Send();
            }
            return;
        }
        
        // At 4 tries nothing is sent, and the label is set to 4/4 only when the list is empty.
        if( 4 == mRandomTryCount )
        {                                       // 4단계는 화면을 그리지 않음.
            if (0 == mCurListCount)
            {
                RandomOver();
            }
            return;
        }

        // IsForce is true at this point, so the counter is always incremented, for example from 2
        // to 3, before the list is cleared and a flag-1 request is sent.
        if (0 == mCurListCount)                        // 0단계 나,레,아(디폴트값으로 1단계 들어옴)
        {       
            mRandomTryCount++;
        }
        else if (true == IsForce)                      // 리스트를 생성하고 강제로 새로고침
        {       
            mRandomTryCount++;
        }else{                                          // 버튼을 읽지 않았는데 IsForce가 false일때 .
            return;
        }

        ClearList();

        PK_CM_RECOMMEND_FRIEND Packet_Force = new PK_CM_RECOMMEND_FRIEND();
        Packet_Force.byLevel             = (byte)Global.m_MyInfo.GetLevel();
        Packet_Force.byRecommend_Flag    = 1;
        Packet_Force.Send();
    }

    public void UpdateRandomStart()
    {
        Util.Log("+++++UpdateRandomStart()");

        string str = string.Format("{0}/4", mRandomTryCount);
        mRandomTryCountText.text = str;
    }

    public void UpdateRandomEnd()
    {
        Util.Log("+++++UpdateRandomEnd()");

        string str = string.Format("{0}/4", mRandomTryCount);
        mRandomTryCountText.text = str;
    }

    public void RandomOver()
    {
        mRandomTryCountText.text = "4/4";
    }

    public void UpdateRandom(byte RandomCount, int _Key, string ID)
    {
        // The server's count is stored in player info even when the row itself is rejected.
        Global.m_MyInfo.m_RandomFriendCount = RandomCount;
        
        // Answers tagged with another try count are ignored, for example a reply tagged 2 after
        // the counter moved to 3.
        if (mRandomTryCount == RandomCount )
        {
            if (Global.GetFriend_byUkey(_Key) == null)
            {
                // Tab 1 makes AddScroll check the global friend list, and the row is not marked as
                // invited.
                AddScroll(_Key, ID, 1,false);
            }else{
                Util.Log("+++++중복 : " + _Key);
            }
        }
    }

    public void ui_socialFind_bt_reflesh()
    {
        Util.Log("+++++ui_socialFind_bt_reflesh()");
        Refresh(true);
    }
}
