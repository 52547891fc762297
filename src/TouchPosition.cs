/*
 * Lists thirteen named values; their integers run from zero in declaration order.
 */
using UnityEngine;

public enum TouchPosition{
		Top,
		Middle,
		Bottom,
		TopLeft,
		TopRight,
		MiddleLeft,
		MiddleRight,
		BottomLeft,
		BottomRight,
		fire,
		Gun,
		Zoom,
		Slider
	}
