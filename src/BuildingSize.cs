/*
 * Stores a footprint's width and height; GetMultiple returns their product, so 2 by 3 gives 6.
 */
using UnityEngine;

public class BuildingSize{
	public int width;
	public int height;

	public BuildingSize(int _w, int _h)
	{
		width = _w;
		height = _h;
	}

	public int GetMultiple()
	{
		return width * height;
	}

}
