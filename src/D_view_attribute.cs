/*
 * Loads camera view settings per floor, one row per floor keyed by the Floor column. Each row
 * holds three range blocks (short, normal and long), each made of a float value followed by four
 * byte flags. These are followed by rotation, zoom speed, boundary size and a default range.
 */
using System.Collections.Generic;

public class D_view_attribute : csvLoadModule
{
	/// <summary>
	/// Created by its field initializer, which runs before the base constructor calls SetData.
	/// </summary>
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
	

	public D_view_attribute(string _filename)
        : base(_filename, false)
	{
	}

	/// <summary>
	/// Expects twenty columns, 0 to 19. A shorter row leaves the remaining fields at 0, and further
	/// columns match no case and are ignored.
	/// </summary>
	protected override void SetData(ref Queue<string> _convertedString)
	{
		int nQueueCount = _convertedString.Count;
		_Data cvt = new _Data();

		string _Temp;
        for (int i = 0; i < nQueueCount; ++i)
		{
			_Temp = _convertedString.Dequeue();
			switch (i)
			{
                case 0:
                    // Floor is a byte, so floors run from 0 to 255, and the key widens to int when
                    // it is added to the map.
                    ParseV(out cvt.Floor, _Temp);
                    break;

                case 1:
                    // Float columns parse with the invariant culture, so the decimal separator is
                    // '.' whatever the device locale.
                    ParseV(out cvt.Value_ShortRange, _Temp);
                    break;

                case 2:
                    // The flag columns parse as bytes; a value such as 2 is accepted, because
                    // nothing here limits them to 0 and 1.
                    ParseV(out cvt.Is_Harvest_Gage_ShortRange, _Temp);
                    break;

                case 3:
                    ParseV(out cvt.Is_Guest_ShortRange, _Temp);
                    break;

                case 4:
                    ParseV(out cvt.Is_UI_ShortRange, _Temp);
                    break;

                case 5:
                    ParseV(out cvt.Is_UI_Erase_ShortRange, _Temp);
                    break;

                case 6:
                    ParseV(out cvt.Value_NormalRange, _Temp);
                    break;

                case 7:
                    ParseV(out cvt.Is_Harvest_Gage_NormalRange, _Temp);
                    break;

                case 8:
                    ParseV(out cvt.Is_Guest_NormalRange, _Temp);
                    break;

                case 9:
                    ParseV(out cvt.Is_UI_NormalRange, _Temp);
                    break;

                case 10:
                    ParseV(out cvt.Is_UI_Erase_NormalRange, _Temp);
                    break;

                case 11:
                    ParseV(out cvt.Value_LongRange, _Temp);
                    break;

                case 12:
                    ParseV(out cvt.Is_Harvest_Gage_LongRange, _Temp);
                    break;

                case 13:
                    ParseV(out cvt.Is_Guest_LongRange, _Temp);
                    break;

                case 14:
                    ParseV(out cvt.Is_UI_LongRange, _Temp);
                    break;

                case 15:
                    ParseV(out cvt.Is_UI_Erase_LongRange, _Temp);
                    break;

                case 16:
                    // Columns 16 to 19 follow the three five-column blocks: columns 1 to 5 are
                    // short range, 6 to 10 normal range and 11 to 15 long range.
                    ParseV(out cvt.Value_C_Rotation, _Temp);
                    break;

                case 17:
                    ParseV(out cvt.Auto_Zoom_Speed, _Temp);
                    break;
                case 18:
                    ParseV(out cvt.Boundary_Circle_Size, _Temp);
                    break;
                case 19:
                    ParseV(out cvt.Value_defaultRange, _Temp);
                    break;
			}
		}

        // A repeated Floor makes Add throw and ends the load.
        m_mapStr.Add(cvt.Floor, cvt);
	}

	/// <summary>
	/// Looks up a row by floor number; a miss logs the class name and returns null.
	/// </summary>
	public _Data GetData(int _ID)
	{
        if (!m_mapStr.ContainsKey(_ID))
		{
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
			return null;
		}

		return m_mapStr[_ID];
	}

    //
	// SUB_CLASS
	//

	public class _Data
	{
        public byte Floor;

        public float Value_ShortRange;
        public byte Is_Harvest_Gage_ShortRange;
        public byte Is_Guest_ShortRange;
        public byte Is_UI_ShortRange;
        public byte Is_UI_Erase_ShortRange;

        public float Value_NormalRange;
        public byte Is_Harvest_Gage_NormalRange;
        public byte Is_Guest_NormalRange;
        public byte Is_UI_NormalRange;
        public byte Is_UI_Erase_NormalRange;

        public float Value_LongRange;
        public byte Is_Harvest_Gage_LongRange;
        public byte Is_Guest_LongRange;
        public byte Is_UI_LongRange;
        public byte Is_UI_Erase_LongRange;

        public float Value_C_Rotation;
        public float Auto_Zoom_Speed;

        public float Boundary_Circle_Size;
        public float Value_defaultRange;
    }
}
