/*
 * Shows the high score screen. The label init sets font size 50 and shows the score saved by
 * StorageManager as text, and the back button loads the landing scene.
 */
using UnityEngine;
using iGUI;

public class iGUICode_score : MonoBehaviour {

	
	[HideInInspector]
	public iGUIImage image1;
	
	[HideInInspector]
	public iGUILabel label1;
	
	[HideInInspector]
	public iGUIImage image2;
	
	[HideInInspector]
	public iGUIRoot root1;

	private static iGUICode_score instance = null;
	
	void Awake () {
		instance = this;
	}
	
	public static iGUICode_score getInstance () {
		return instance;
	}
	
	public void highScore_Init (iGUILabel caller) {
		caller.style.fontSize = 50;
		caller.label.text = StorageManager.getSaveScore().ToString();
	}

	public void btnBack_Click (iGUIImage caller) {
		SceneManager.loadScene(SceneManager.LANDING);
	}
}
