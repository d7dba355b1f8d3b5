/*
 * One static flag, LevelPerfect, which stays false until set.
 */
using UnityEngine;

public class FlatStadiumGame {

	public static bool LevelPerfect;
}
