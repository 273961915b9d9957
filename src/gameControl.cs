/*
 * Static totals shared by every scene; the tests reset score and bullseyeCount.
 */
using UnityEngine;

public class gameControl : MonoBehaviour {
	public static int score, lastShotScore, bullseyeCount;
}
