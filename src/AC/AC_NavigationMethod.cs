using UnityEngine;

namespace AC
{
	/**
	 * An enumeration of the different ways the player and other moving Characters can move.
	 */
	public enum AC_NavigationMethod { UnityNavigation, meshCollider, PolygonCollider, Custom };		
}
