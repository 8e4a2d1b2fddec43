using UnityEngine;

/// <summary>
/// Flashes the hints label after a while without input, while hints remain.
/// </summary>
public class flashing : MonoBehaviour {
	public float delay = 20f;		// Seconds without input before the label flashes
	private UILabel label;

	/// <summary>Stops the flashing and, while the label is not empty, starts the countdown again</summary>
	public void updateTimer() {
		label = GetComponent<UILabel>();
		CancelInvoke("flash");
		label.alpha = 1f;
		if(label.text != string.Empty) {
			InvokeRepeating("flash", delay, 0.5f);
		}
	}

	void flash() {
		label.alpha = 1f - label.alpha;
	}
}
