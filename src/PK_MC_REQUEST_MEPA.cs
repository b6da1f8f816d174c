/*
 * Decodes the server's answer to a MePa request and applies it to the scene and the player's
 * totals. Process first hides the request balloon on the matching BuildingData, then branches on
 * the answer code. Success plays effects, marks the building accepted with the local player's
 * info, stores the new powder total and raises the MePa count up to its per-user cap.
 * eFAIL_NOTALONE marks the building accepted with the friend key, and any other code shows a
 * failure popup. Afterwards, MePa buildings are switched off when Global.IsMepaAble is false, and
 * the loading indicator is hidden.
 */
using UnityEngine;
using System;

public class PK_MC_REQUEST_MEPA : PACKET
{
    public Byte m_AnsCode;
	public Int32 Friend_UserKey;
	public Int32 MePaObjectKey;
	public Int32 iGetPowderPoint;		//!< 매개변수1 : 1차적 획득량.<요청유저는1용.수락자에게는 쓰일일없.>
    public Int32 iPowderPoint;


    public string szID;									    //!< NickName 
    public string szGcm_ID;								    //!< PUSH 처리를 위한 ID
    public COptionFlag cOption;												        //!< 유저 옵션 정보
    public Int64 i64KakaoKey;

    /// <summary>
    /// The two strings are read with fixed widths of 13 and 64 that must match the reply layout;
    /// changing the order or widths would misalign the option and key fields read after them.
    /// </summary>
    public PK_MC_REQUEST_MEPA(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out Friend_UserKey);
        GetData(out MePaObjectKey);
        GetData(out iGetPowderPoint);

        GetData(out iPowderPoint);
        GetData(out szID, 13);
        GetData(out szGcm_ID, 64);
        GetData(out cOption);
        GetData(out i64KakaoKey);
        Release_ANS();
    }
    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode= " + (eAnsCode)m_AnsCode
                    + "\n Friend_UserKey=" + Friend_UserKey
                    + "\n m_MePaObjectKey=" + MePaObjectKey
                    + "\n iGetPowderPoint=" + iGetPowderPoint
                    + "\n iPowderPoint=" + iPowderPoint
                    + "\n szID=" + szID
                    + "\n szGcm_ID=" + szGcm_ID
                    + "\n i64KakaoKey=" + i64KakaoKey
                );
            cOption.__Log(str);
        }  
             
            // Lookup by object key and type; obj is null when no such MePa building exists, and
            // the branches below then skip the building effects but still update totals and
            // popups.
            BuildingData obj = BuildingMgr.IsExist(MePaObjectKey, eDbType.Mepa);
            if (obj != null)
            { 
                obj.Show_BalloonUI(eBUI_Type.Req_Mepa,false); 
            }
            if (m_AnsCode == (byte)eAnsCode.eSUCCESS)
            {                  
                //멘트
                if (obj != null)
                {
                    obj.Create_MepaEffect();
                    //이펙트 및 가루 얻기
                    obj.Set_CoopState(eCoopState.Accept);
                    obj.Set_FriendInfo(Global.m_MyUserIndex.m_UKey, Global.m_MyNickName, Global.m_MyInfo.GetLevel());

                    GetEffectMgr.Create_1(obj.GetPos(), MePaObjectKey,
                                           eDbType.Mepa, eGetEffectType.MP);

                    GetEffectMgr.Create_FlyingEffect_2(MePaObjectKey,
                               eDbType.Mepa, iGetPowderPoint, eGetEffectType.MP); 

                }
                //가루      
                Global.m_MyInfo.SetPowderPoint(iPowderPoint);
                //메파는 아직 건물이 없어서 가루만 변해도 이쪽으로 들어온다
                int count = Global.Get_MepaCount();
                // The count is raised by one and clamped: with a cap of 5 and a current count of
                // 5, count becomes 6, exceeds the cap, and 5 is stored instead.
                count++;
                if (count > Global.Get_MepaCount_Max_per_1User())
                {
                    Global.Set_MepaCount(Global.Get_MepaCount_Max_per_1User());
                }
                else
                {
                    Global.Set_MepaCount((byte)count);
                }
                UiMain.Refresh(eUI.UserInfo1);
                UiMain.Refresh(eUI.FriendList);

                QuestMgr.Checking_Friend_MagicPowder();
            }
            else if (m_AnsCode == (byte)eAnsCode.eFAIL_NOTALONE)
            {//혼자 했다면..
                if (obj != null)
                {
                    obj.Create_MepaEffect();
                    obj.Set_CoopState(eCoopState.Accept);
                    obj.Set_FriendInfo(Friend_UserKey);
                }
                MsgBox.Popup(70000029);
                
            }
            else
            {
                MsgBox.Popup(70000030);//실패..  
            }
       
        // Runs after every branch, success or not, so a reached limit also disables requests on
        // all MePa buildings.
        if (!Global.IsMepaAble())
        {
            BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Mepa);
            BuildingMgr.SetCoopState_All_To_Unable(eDbType.Mepa);
        }
        UiMain.Show_Loading(false);
    }
    
}
