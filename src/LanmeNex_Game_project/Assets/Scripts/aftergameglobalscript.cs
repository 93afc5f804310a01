/*
 * Holds a static player name and total score, which stay set when a level loads.
 */
using UnityEngine;

public class aftergameglobalscript : MonoBehaviour {
	public static string playerName;
	public static int totalScore;
}
