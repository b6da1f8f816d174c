/*
 * Handles the server's answer to starting production on a coop building. The constructor reads the
 * answer code, building key, tile info, powder total, build state and harvest time, and Process
 * applies them. Any answer code other than 1 leaves all state unchanged.
 */
using UnityEngine;

public class PK_MC_ACTIVE_STORE_COOP_OBJECT : PACKET
{
    public byte m_AnsCode = 0;

    public int iCoopObject_Key = 0;
    BaseTileInfo cBaseInfo;
    public int iPowderPoint = 0;
    public byte m_byBuildState = 0;
    public long i64Harvest_Time = 0;

    public PK_MC_ACTIVE_STORE_COOP_OBJECT(ref PACKET data)
    {
        // GetData takes no field name, so this order alone pairs each value with its field; moving
        // one call shifts every later value.
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out iCoopObject_Key);
        GetData(out cBaseInfo);
        GetData(out iPowderPoint);
        GetData(out m_byBuildState);
        GetData(out i64Harvest_Time);
        Release_ANS();
    }

	public override void Process()
	{
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode
                + "\n iCoopObject_Key : " + iCoopObject_Key
                + "\n i64PowderPoint : " + iPowderPoint
                + "\n m_byBuildState : " + m_byBuildState
                + "\n" + i64Harvest_Time + "<- i64Harvest_Time "
                + "\n" + Global.GetServerTime() + "<- ReceivedServerTime  "
                + "\n" + (i64Harvest_Time - Global.GetServerTime() + Global.GetElpasedTick()) + "<- RemainTime  "
                + "\n"
            );
        }

        if (m_AnsCode != 1)
        {
            return;
        }

        // The powder value is a total that overwrites the player's count, not an amount added to
        // it.
        Global.m_MyInfo.SetPowderPoint(iPowderPoint);

        // If no coop building has this key, it is skipped silently and the powder update above
        // still stands.
        BuildingData amin_123 = BuildingMgr.IsExist(iCoopObject_Key, eDbType.Coop);
        if (amin_123 != null)
        {
            amin_123.m_BuildingType.Start_Producing(i64Harvest_Time);
        }
	}//end of func 
}//end of class PK_MC_ACTIVE_STORE_COOP_OBJECT 
