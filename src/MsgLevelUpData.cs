/*
 * Level-up message payload holding the new level as a byte, plus candy and Mepa bonuses.
 */
using UnityEngine;

public class MsgLevelUpData : MsgData
{
	public byte m_Level;
	
	public int m_BonusCandy;
	public int m_BonusMepa;

	public void SetLevelUpMsg( byte _Level, int _BonusCandy, int _BonusMepa )
	{
		m_Level = _Level;
		m_BonusCandy = _BonusCandy;
		m_BonusMepa = _BonusMepa;
	}
}
