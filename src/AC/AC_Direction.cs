/*
 * Five direction values: None, plus up, down, left and right.
 */
using UnityEngine;


namespace AC
{
	public enum AC_Direction
	{
		None,
		Up,
		Down,
		Left,
		Right
	};
	
}
