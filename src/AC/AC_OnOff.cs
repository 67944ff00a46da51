using UnityEngine;


namespace AC
{
	/**
	 * A simple enumeration for representing whether something is on or off.
	 */
	public enum AC_OnOff
	{
		/// <summary>
		/// On is the default, with value 0.
		/// </summary>
		On,
		Off
	};
}
