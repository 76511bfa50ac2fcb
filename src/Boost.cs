/*
 * Spins a pickup each frame. When the player enters its trigger before any died notice arrives, it
 * posts showBoostButton, plays its clip at its position and destroys itself.
 */
using UnityEngine;

public class Boost : MonoBehaviour {

	public float rotation;

	private bool isDied = false;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "died");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, rotation, 0);
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.tag.Equals (Player.TAG) && !isDied) {
			NotificationCenter.DefaultCenter.PostNotification(this, "showBoostButton");
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			Destroy(gameObject);
		}
	}

	public void died() {
		isDied = true;
	}
}
