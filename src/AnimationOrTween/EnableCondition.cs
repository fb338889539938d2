/*
 * Two enable choices, and DoNothing is zero, so it is the enum's default value.
 */
namespace AnimationOrTween {
public enum EnableCondition {
	DoNothing = 0,
	EnableThenPlay = 1,
}
}
