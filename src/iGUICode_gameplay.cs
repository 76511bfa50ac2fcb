/*
 * Binds the gameplay screen's iGUI controls to the game through notifications. It listens for show
 * and hide requests for the boost, resume and finish buttons. It posts boost when the boost button
 * is clicked and onResume when resume is clicked, and the finish buttons load scenes. The boost
 * button disables itself on click, so each showBoostButton allows one boost.
 */
using UnityEngine;
using iGUI;

public class iGUICode_gameplay : MonoBehaviour {

	[HideInInspector]
	public iGUIImage image2;
	
	[HideInInspector]
	public iGUIButton button2;
	
	[HideInInspector]
	public iGUIButton button1;
	
	[HideInInspector]
	public iGUIPanel panel2;
	
	[HideInInspector]
	public iGUITabPanel tabPanel1;
	
	[HideInInspector]
	public iGUIWindow window1;
	
	[HideInInspector]
	public iGUIPanel panel1;
	
	[HideInInspector]
	public iGUIImage image1;
	
	[HideInInspector]
	public iGUIImage image3;
	
	[HideInInspector]
	public iGUIButton button3;
	
	[HideInInspector]
	public iGUILabel label2;
	
	[HideInInspector]
	public iGUILabel label1;
	
	[HideInInspector]
	public iGUIRoot root1;
	
	/// <summary>
	/// These five images are set in the inspector, unlike the hidden fields above, and the show and
	/// hide methods toggle them.
	/// </summary>
	public iGUIImage btnBoost;
	public iGUIImage btnMainMenu;
	public iGUIImage btnRestart;
	public iGUIImage btnResume;
	public iGUIImage btnHS;

	/// <summary>
	/// Set in Awake to the latest instance. getInstance returns it, or null before any Awake has
	/// run.
	/// </summary>
	private static iGUICode_gameplay instance = null;
	
	void Awake () {
		instance = this;
	}
	
	void Start () {
		// Each name matches a public method below that handles that notification.
		NotificationCenter.DefaultCenter.AddObserver (this, "showBoostButton");
		NotificationCenter.DefaultCenter.AddObserver (this, "hideBoostButton");
		NotificationCenter.DefaultCenter.AddObserver (this, "showFinishButtons");
		NotificationCenter.DefaultCenter.AddObserver (this, "showResumeButton");
		NotificationCenter.DefaultCenter.AddObserver (this, "hideResumeButton");
	}
	
	public static iGUICode_gameplay getInstance () {
		return instance;
	}
	
	/// <summary>
	/// Both init callbacks give their label a font size of 50.
	/// </summary>
	public void score_Init (iGUILabel caller) {
		caller.style.fontSize = 50;
	}
	
	public void lblScore_Init (iGUILabel caller) {
		caller.style.fontSize = 50;
	}
	
	public void btnBoost_Click (iGUIImage caller) {
		NotificationCenter.DefaultCenter.PostNotification(this, "boost");
		caller.enabled = false;
	}

	public void showBoostButton() {
		btnBoost.enabled = true;
	}

	public void hideBoostButton() {
		btnBoost.enabled = false;
	}

	public void showFinishButtons() {
		btnHS.enabled = true;
		btnRestart.enabled = true;
		btnMainMenu.enabled = true;
	}

	public void showResumeButton() {
		btnResume.enabled = true;
	}

	public void hideResumeButton() {
		btnResume.enabled = false;
	}
	
	public void btnHS_Click (iGUIImage caller) {
		SceneManager.loadScene (SceneManager.HIGH_SCORE);
	}
	
	public void btnRestart_Click (iGUIImage caller) {
		SceneManager.loadScene (SceneManager.GAMEPLAY);
	}
	
	public void btnMainMenu_Click (iGUIImage caller) {
		SceneManager.loadScene (SceneManager.LANDING);
	}
	
	public void btnResume_Click (iGUIImage caller) {
		hideResumeButton ();
		NotificationCenter.DefaultCenter.PostNotification(this, "onResume");
	}
}
