/*
 * Four spider animation states, implicitly numbered 0 to 3, with none last.
 */
using UnityEngine;

public enum SpiderAnimState {
	Happy,
	Idle,
	Death,
	none
}
