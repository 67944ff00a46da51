using UnityEngine;


namespace AC
{	
	/**
	 * An enumeration of the types an InputBox element can represent.
	 */
	public enum AC_InputType { AlphaNumeric, NumbericOnly };
	
}
