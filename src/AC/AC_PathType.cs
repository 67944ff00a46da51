using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the direction an NPC can take through a Paths object.
	 */
	public enum AC_PathType { Loop, PingPong, ForwardOnly, IsRandom };
	
}
