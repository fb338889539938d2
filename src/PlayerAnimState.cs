/*
 * Five player animation states, implicitly numbered 0 to 4, with None last.
 */
using UnityEngine;

public enum PlayerAnimState {
	Run,
	Jump,
	Hit,
	Fall,
	None
}
