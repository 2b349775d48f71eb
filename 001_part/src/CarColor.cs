using UnityEngine;

public class CarColor : MonoBehaviour {

	public Color carColor;
	private Renderer carRenderer;

	// Use this for initialization
	void Awake () {
		carRenderer = gameObject.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplies carColor to the first material every frame, so changes show at once.
		carRenderer.transform.renderer.materials[0].color = carColor;
	}
}
