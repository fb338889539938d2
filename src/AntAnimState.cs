/*
 * Four ant animation states, implicitly numbered 0 to 3, with None last.
 */
using UnityEngine;

public enum AntAnimState {
	Happy,
	Run,
	Death,
	None
}
