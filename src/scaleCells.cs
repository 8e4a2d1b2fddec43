using UnityEngine;

/// <summary>
/// Enlarges a spinning cell. actionScale(true) runs every frame, so it sets the scale rather than
/// multiplying it.
/// </summary>
public class scaleCells : MonoBehaviour {
	private Vector3 startScale;

	void Awake() {
		startScale = transform.localScale;
	}

	public void actionScale(bool active) {
		transform.localScale = active ? startScale * 1.2f : startScale;
	}
}
