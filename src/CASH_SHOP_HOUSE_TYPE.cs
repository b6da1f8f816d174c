/// <summary>
/// House kinds under the names Pk_MC_LOAD_USERDATA_INFO uses; it compares them with
/// Global.m_HouseType, so they are eHouseType values. A missing user while on VISIT_MY_HOME is the
/// player's own account.
/// </summary>
public static class CASH_SHOP_HOUSE_TYPE
{
	public const eHouseType VISIT_MY_HOME = eHouseType.My;
}
