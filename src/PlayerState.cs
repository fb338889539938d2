/*
 * Seven player states with explicit values 0 to 6, and abc holds zero, the default.
 */
using UnityEngine;

public enum PlayerState {
	abc = 0,
	Ordinary = 1,
	Magnet = 2,
	Shield = 3,
	Rocket = 4,
	Distance = 5,
	CoinDubler = 6
}
