/*
 * Static fields share the current game status and end status across scripts, with no component
 * instance needed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameState : MonoBehaviour {

    [System.NonSerialized]
	public static GameStatus gameState = GameStatus.Ready;
	[System.NonSerialized]	
	public static EndStatus endState = EndStatus.CarCrash;
}
