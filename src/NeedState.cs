/*
 * Enumerates need states, with NONE as the default zero value.
 */
using UnityEngine;

public enum NeedState
{
	NONE,
	HUNGER,
	THIRST,
	ACTIVITY
}
