using UnityEngine;

public class Win : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// Every player entry posts "win" again.
		if (collider.tag.Equals (Player.TAG)) {
			NotificationCenter.DefaultCenter.PostNotification(this, "win");
		}
	}
}
