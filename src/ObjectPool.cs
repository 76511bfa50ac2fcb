/*
 * At start, places stackLimit copies of t as children of this object, one per band of gap world
 * units going upward, each at a random x across the camera's view width.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public Transform t;
	public int stackLimit;
	public int gap;
	
	// Use this for initialization
	void Start () {
		initObject ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void initObject () {
		for (int i=0; i<stackLimit; i++) {
			t = (Transform) Instantiate(t);
			t.transform.parent = transform;
			int height = i * gap;
			// For i 2 and gap 3, height is 6, the inner range gives 6, 7 or 8, and h comes out as
			// 6 or 7, most often 6.
			int h = Random.Range(height, Random.Range(height, height+gap));
			Vector2 min = Camera.main.ViewportToWorldPoint (new Vector2(0, 0));
			Vector2 max = Camera.main.ViewportToWorldPoint (new Vector2(1, 1));
			t.transform.position = new Vector3(Random.Range(min.x, max.x), h,
			                                   transform.position.z);
		}
	}
}
