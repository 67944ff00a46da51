using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the different ways a Button's Graphic and text can be displayed.
	 */
	public enum AC_DisplayType { IconOnly, TextOnly, IconAndText };
	
}
