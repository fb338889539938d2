/*
 * Five game states with explicit values 0 to 4, and None is the default.
 */
using UnityEngine;

public enum GameState {
	None = 0,
	GameReady = 1,
	GameRunning = 2,
	GamePause = 3,
	GameOver = 4
}
