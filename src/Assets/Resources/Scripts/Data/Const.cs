/*
 * Slot name fragments that EWeapon matches against child transform names.
 */
using UnityEngine;

public class WEAPON_POSITION
{
	public const string HAND = "shou_link";
	public const string BACK = "houbei_link";
	public const string WING = "cb_link";
}
