/*
 * Enumerates six need categories, from Hunger through Bladder to Panic.
 */
using UnityEngine;

public enum EmoteNeeds
{
	Hunger,
	Thirst,
	Fun,
	Sleep,
	Bladder,
	Panic
}
