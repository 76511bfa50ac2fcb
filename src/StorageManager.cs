/*
 * Keeps the high score as a single PlayerPrefs int, read as 0 until first saved.
 */
using UnityEngine;

public class StorageManager {

	private const string SCORE = "score";

	public static int getSaveScore () {
		return PlayerPrefs.GetInt (SCORE, 0);
	}

	public static void saveScore (int score) {
		PlayerPrefs.SetInt (SCORE, score);
	}
}
