/*
 * Base message record holding a type and a duplication flag that defaults to -1.
 */
using UnityEngine;

public class MsgData
{

	public enum DupulicationFlag_Enum
	{
		Quest_Candy_Complete = 0,
	}
	
	public eMsgType m_Type;

	public int IsDupulicationFlag = -1;
}
