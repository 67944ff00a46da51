using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the different ways an element can be positioned.
	 */
	public enum AC_PositionType2 { Aligned, AbsolutePixels, RelativeToMenuSize };
	
}
