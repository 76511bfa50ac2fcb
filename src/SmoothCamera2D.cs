using UnityEngine;

public class SmoothCamera2D : MonoBehaviour
{
	public Transform target;
	public float dampTime = 0.15f;
	
	private bool isDied = false;
	
	/// <summary>
	/// SmoothDamp updates this through ref, so it must persist between frames.
	/// </summary>
	private Vector3 velocity;
	
	// Use this for initialization
	void Start ()
	{
		velocity = Vector3.zero;
		
		NotificationCenter.DefaultCenter.AddObserver (this, "died");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Following stops on "died", so the falling player leaves the view.
		if (target && !isDied) {
			//Find where the target is on screen
			Vector3 p = camera.WorldToViewportPoint (target.position);
			//Caculate the vectory needed to move the target to center of screen
			Vector3 delta = target.position - camera.ViewportToWorldPoint (new Vector3 (p.x, 0.5F, p.z));
			//Add the vectory to the current position to get new position
			Vector3 destination = transform.position + delta;
			//Damp the camera's current position to the new postion
			transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
		}
	}

	public void died() {
		isDied = true;
	}
}
