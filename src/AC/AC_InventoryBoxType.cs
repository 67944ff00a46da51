/*
 * Enumeration of the six modes an inventory box element can use.
 */
using UnityEngine;


namespace AC
{
	public enum AC_InventoryBoxType { Default, HotspotBased, CustomScript, DisplaySelected, DisplayLastSelected, Container };
		
}
