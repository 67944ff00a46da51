using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the different ways a Cycle can return its values.
	 */
	public enum AC_CycleType { Language, CustomScript, Variable };
	
}
