/// <summary>
/// Unity layer of the placement marker tiles (CollisionTileMgr, CircleGrid). The collision camera
/// picks the marker's click tile on layer 13 (InputProcess.IsClicked_AlreadySelectedBuilding, mask
/// 8192). This file sits in its own folder because eLAYER.cs differs from its name only in case.
/// </summary>
public enum eLayer
{
	MarkTile = 13,
}
