/// <summary>
/// Whose house is on screen (Global.m_HouseType).
/// </summary>
public enum eHouseType
{
	My,
	Other,
	Model,
	Social_Tutorial_Model,
}
