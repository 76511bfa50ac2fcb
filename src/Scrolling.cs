using UnityEngine;

//Causes gameObject to scroll in a direction at a given speed.
//Usefull for backrounds, platforms, and other static objects.

public class Scrolling : MonoBehaviour
{
	/// <summary>
	/// Movement is the per-axis product; speed (2,1,1) with direction (0,-1,0) gives (0,-1,0) per
	/// second.
	/// </summary>
	public Vector3 speed = new Vector3 (1F, 1F, 1F);
	public Vector3 direction = new Vector3 (0F, 0F, 0F);
	
	private Vector3 movement;
	
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
		//Make a new Vector3 for movement per second from the scene
		movement = new Vector3 (speed.x * direction.x,
		                        speed.y * direction.y,
		                        speed.z * direction.z);
	}
	
	/// <summary>
	/// Moves by the latest movement for the length of this physics step; movement is zero before the
	/// first Update.
	/// </summary>
	void FixedUpdate ()
	{
		//Increment position by movment (distance moved this physics step)
		transform.Translate (movement * Time.deltaTime);
	}
}
