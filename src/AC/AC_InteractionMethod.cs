using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the different ways a player can interact with a hotspot.
	 */
	public enum AC_InteractionMethod { ContextSensitive, ChooseInteractionThenHotspot, ChooseHotspotThenInteraction, CustomScript };
}
