using UnityEngine;


namespace AC
{
	/**
	 * An enumeration of the ways 2D frames can be mirrored.
	 */
	public enum AC_2DFrameFlipping
	{
		/// <summary>
		/// Mirroring modes for 2D frames.
		/// </summary>
		None,
		LeftMirrorsRight,
		RightMirrorsLeft
	};

}
