using UnityEngine;
using System.Collections;

/// <summary>
/// Joins the gameplay notifications: the score, the end of the game, pause and resume.
/// </summary>
public class GameManager : MonoBehaviour {

	private int score;
	private iGUICode_gameplay gui;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "setScore");
		NotificationCenter.DefaultCenter.AddObserver (this, "died");
		NotificationCenter.DefaultCenter.AddObserver (this, "win");
		NotificationCenter.DefaultCenter.AddObserver (this, "onResume");
		gui = iGUICode_gameplay.getInstance ();
	}

	public void setScore (Hashtable info) {
		score += (int) info["score"];
		gui.label1.label.text = score.ToString ();
	}

	public void died () {
		endGame ();
	}

	public void win () {
		endGame ();
	}

	/// <summary>
	/// Stores the score when it beats the high score, then offers the ways out of the game.
	/// </summary>
	private void endGame () {
		if (score > StorageManager.getSaveScore ()) {
			StorageManager.saveScore (score);
		}
		NotificationCenter.DefaultCenter.PostNotification (this, "hideBoostButton");
		NotificationCenter.DefaultCenter.PostNotification (this, "showFinishButtons");
	}

	void OnApplicationPause (bool pause) {
		if (pause) {
			Time.timeScale = 0;
			NotificationCenter.DefaultCenter.PostNotification (this, "showResumeButton");
		}
	}

	public void onResume () {
		Time.timeScale = 1;
	}
}
