using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the types of Graphics a "Graphic" element can display as.
	 */
	public enum AC_GraphicType { Normal, DialoguePortrait };
	
}
