/*
 * Spins a coin each frame. When the player enters its trigger and no died notice has arrived, it
 * posts setScore with its point value, plays its clip and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour {

	public int point;

	public float rotation;

	/// <summary>
	/// Set by died, so a coin touched after the player's death gives no score.
	/// </summary>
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
			Hashtable info = new Hashtable();
			info.Add("score", point);
			NotificationCenter.DefaultCenter.PostNotification(this, "setScore", info);

			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			Destroy(gameObject);
		}
	}

	public void died() {
		isDied = true;
	}
}
