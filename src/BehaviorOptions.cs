/*
 * Enumerates behavior kinds; a hit switches a bot's behavior to PANIC.
 */
using UnityEngine;

public enum BehaviorOptions
{
	NONE,
	WANDER,
	HUNGER_FRIDGE,
	THIRST_SHOT,
	ACTIVITY_TV,
	ACTIVITY_SLEEP,
	PANIC
}
