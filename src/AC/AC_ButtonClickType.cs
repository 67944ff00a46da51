using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the actions carried out when a Button is clicked.
	 */
	public enum AC_ButtonClickType { TurnOffMenu, Crossfade, OffsetElementSlot, RunActionList, CustomScript, OffsetJournal, SimulateInput };
		
}
