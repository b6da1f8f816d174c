/// <summary>
/// Facing of a building, stored as a byte on the server. Down is 0: it is the default and
/// BuildingData.AutoChangeDir wraps back to it, each step turning 90 degrees further (Down 0, Left 90,
/// Up 180, Right 270). CollisionTileMgr.eMarkDir starts at Left, so the two stay apart.
/// </summary>
public enum eDir
{
	Down = 0,
	Left,
	Up,
	Right,
	Max,
}
