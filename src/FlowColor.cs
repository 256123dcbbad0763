/*
 * Six flow colours with fixed integer values 0 to 5, so int casts stay stable.
 */
using UnityEngine;

public enum FlowColor {
	BLUE 	= 0,
	GREEN 	= 1,
	RED 	= 2,
	VIOLET 	= 3,
	YELLOW 	= 4,
	PINK 	= 5
}
