/*
 * Nine serializable game-flow states, from Tutorial through SwitchWeapon, numbered 0 to 8.
 */
using UnityEngine;

[System.Serializable]
public enum GameStatus {
	Tutorial,
	Ready,
	Normal,
	GameOver,
	Pause,
	Resume,
	StageEnd,
	AskQuit,
	SwitchWeapon
}
