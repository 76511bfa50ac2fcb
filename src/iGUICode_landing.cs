/*
 * Handles the landing screen's image buttons: start loads the gameplay scene, the high score
 * button loads the high score scene, and quit calls Application.Quit. Awake records the latest
 * instance for getInstance.
 */
using UnityEngine;
using iGUI;

public class iGUICode_landing : MonoBehaviour {

	[HideInInspector]
	public iGUIImage btnStart;
	
	[HideInInspector]
	public iGUIImage btnHS;
	
	[HideInInspector]
	public iGUIImage btnQuit;
	
	[HideInInspector]
	public iGUIRoot root1;

	private static iGUICode_landing instance = null;
	
	void Awake () {
		instance = this;
	}
	
	public static iGUICode_landing getInstance () {
		return instance;
	}
	
	public void btnStart_Click (iGUIImage caller) {
		SceneManager.loadScene (SceneManager.GAMEPLAY);
	}
	
	public void btnHS_Click (iGUIImage caller) {
		SceneManager.loadScene (SceneManager.HIGH_SCORE);
	}
	
	public void btnQuit_Click (iGUIImage caller) {
		Application.Quit ();
	}
}
