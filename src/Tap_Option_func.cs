/*
 * Keeps the push flags in Global.m_Option._Push in step with the tab's checkboxes and ON/OFF
 * labels. Every change is saved with SaveMgr.Save and may be reported with PK_CM_UPDATE_OPTION.
 * All arrays are indexed by the integer value of ePushType.
 */
using UnityEngine;

public partial class Tap_Option : Tap_
{
    /// <summary>
    /// true이면 ON 상태를 의미
    /// </summary>
    private bool GetPushOpt( ePushType _PushType)
    {
        return  Global.m_Option._Push[(int)_PushType] ;
    }
    
    /// <summary>
    /// UI도 갱신함.
    /// </summary>
    private void TogglePushOpt(ePushType _PushType)
    {
        Global.m_Option._Push[(int)_PushType] = !Global.m_Option._Push[(int)_PushType];
        mOnTexts[(int)_PushType].text = Global.m_Option._Push[(int)_PushType] ? "ON" : "OFF";

        SaveMgr.Save();

        // The packet is sent only for types whose value lies between Max_Client and PHOTO
        // inclusive; other types are saved locally only.
        if( (int)ePushType.Max_Client <= (int)_PushType && (int)_PushType <= (int)ePushType.PHOTO)
        {
            PK_CM_UPDATE_OPTION cPacket = new PK_CM_UPDATE_OPTION();
            cPacket.Send();
        } 
    }


    private void Toggle_PushOpt_All( bool _IsOn)
    {
        // Unlike TogglePushOpt, this sends the packet without any range check.
        for( int i = 0 ; i < 11 ; ++i )
        {
            Global.m_Option._Push[i] = _IsOn ;
        }

        Refresh_All_ButtonUI_Push();

        SaveMgr.Save();

        PK_CM_UPDATE_OPTION cPacket = new PK_CM_UPDATE_OPTION();
        cPacket.Send();
    }


    private void Refresh_All_ButtonUI_Push( )
    {
        for( int i = 0 ; i < 11 ; i++ )
        {
            ePushType eType = (ePushType)i;

            // Every index 0 to 10 must hold a widget set by Initialize, or this line throws.
            mChecks[i].isChecked = GetPushOpt(eType) ;
            mOnTexts[i].text = GetPushOpt(eType) ? "ON" : "OFF";
        }
    }
}
