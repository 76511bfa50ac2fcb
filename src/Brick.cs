using UnityEngine;

public class Brick : MonoBehaviour {

	public float jumpForce, destroyTime;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The player collides only while falling, so each landing adds jumpForce upward.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision) {
		collision.gameObject.rigidbody2D.AddForce(new Vector2(0, jumpForce));
	}
}
