using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the different ways an element can be positioned.
	 */
	public enum AC_PositionType { Centred, Aligned, Manual, FollowCursor, AppearAtCursorAndFreeze, OnHotspot, AboveSpeakingCharacter, AbovePlayer };	
}
