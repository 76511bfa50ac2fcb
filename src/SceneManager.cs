/*
 * Names the three screens and loads one by name through Application.LoadLevel.
 */
using UnityEngine;

public class SceneManager {

	public const string LANDING = "landing";
	public const string GAMEPLAY = "gameplay";
	public const string HIGH_SCORE = "score";

	public static void loadScene (string name) {
		Application.LoadLevel (name);
	}
}
