using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the types of labels a menu element can have.
	 */
	public enum AC_LabelType { Normal, Hotspot, DialogueLine, DialogueSpeaker, GlobalVariable, ActiveSaveProfile, InventoryProperty };
	
}
