using UnityEngine;

public class Laser : MonoBehaviour {

	private LineRenderer lineRenderer;
	public Transform startPoint, endPoint;

	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent<LineRenderer> ();
		lineRenderer.SetWidth (0.1f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Endpoints are re-read every frame, so the beam follows moving start and end points.
		lineRenderer.SetPosition (0, startPoint.position);
		lineRenderer.SetPosition (1, endPoint.position);
	}
}
