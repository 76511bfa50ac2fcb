using UnityEngine;

public class Spaceship : MonoBehaviour {
	
	private bool isWin = false;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "win");
	}
	
	// Update is called once per frame
	void Update () {
		if (isWin) {
			// Reset every frame, so after win the ship rises at a steady 0.5 units per second.
			rigidbody2D.velocity = Vector2.up*0.5F;
		}
	}
	
	public void win() {
		isWin = true;
	}
}
