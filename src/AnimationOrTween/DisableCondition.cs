/*
 * Three disable choices valued -1, 0 and 1, the same values as Direction.
 */
namespace AnimationOrTween {
public enum DisableCondition {
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
