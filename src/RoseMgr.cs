/// <summary>
/// Gives a rose to the user whose house is being visited (PK_CM_GIVE_ROSE); the item is a row of
/// rose_item_attribute. The price is checked by the window before; PK_MC_GIVE_ROSE applies the
/// result.
/// </summary>
public static class RoseMgr
{
	public static void Send_Rose( int _RoseItemID )
	{
		PK_CM_GIVE_ROSE pk = new PK_CM_GIVE_ROSE();
		pk.iFriend_UKey = Global.m_VisitUser.UKey;
		pk.iRoseItemID = _RoseItemID;
		pk.Send();
		pk = null;
	}

	/// <summary>
	/// The free rose of the day (the Free row of rose_item_attribute).
	/// </summary>
	public static void Send_Free_Rose()
	{
		D_rose_item_attribute._Data _Free = csvLoader.m_rose_item_attribute.GetFree();
		if( _Free == null || Global.m_MyInfo.mFreeRose == false )
			return;
		Send_Rose( _Free.mId );
	}
}
