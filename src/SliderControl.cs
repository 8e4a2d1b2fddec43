using UnityEngine;

/// <summary>
/// An on/off switch of the options screen. It keeps no state in Awake, since optionVar may set it
/// before the switch wakes.
/// </summary>
public class SliderControl : MonoBehaviour {
	private bool isActive;

	void OnClick() {
		changeActive(isActive ? 0 : 1);
	}

	/// <summary>1 turns the switch on, 0 off</summary>
	public void changeActive(int active) {
		isActive = active == 1;
		GetComponent<UISprite>().spriteName = isActive ? "SliderOn(Option)" : "SliderOff(Option)";
	}

	public bool getActive() {
		return isActive;
	}
}
