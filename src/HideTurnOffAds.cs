/*
 * Moves the main-menu buttons once ads have been removed. Start hides the turn-off-ads button and
 * calls ShiftPanels when AdBuy is stored. GoogleIABEventListener calls ShiftPanels after a
 * purchase. ShiftPanels finds the button's siblings by name and offsets them in local space.
 */
using UnityEngine;

public class HideTurnOffAds : MonoBehaviour {

	public GameObject turnOfAdsButton;
	/// <summary>
	/// Set on the first ShiftPanels call, so later calls from Start or the purchase listener do not
	/// move the buttons again.
	/// </summary>
	private bool _isShift;

	public void ShiftPanels()
	{
		if (!_isShift) {
						// Offsets are in local units. The small scene uses 3 and 10 instead of 8
						// and 15.
						float dy = 8, addition = 15;
						if(globalVar.scene == globalVar.runningScene.small)
						{
							dy-=5;
							addition-=5;
						}
						_isShift = true;
						Transform parentElementary = turnOfAdsButton.transform.parent;
						// Each difficulty button moves down by dy times its place in the list.
						// With dy 8, Elementary drops 8 and Expert drops 40. Every named child
						// must exist under the parent, or the null lookup fails on .transform.
						Vector3 currPos = parentElementary.FindChild ("Elementary").transform.localPosition - new Vector3 (0, dy, 0);
						parentElementary.FindChild ("Elementary").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Easy").transform.localPosition - new Vector3 (0, dy * 2, 0);
						parentElementary.FindChild ("Easy").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Medium").transform.localPosition - new Vector3 (0, dy * 3, 0);
						parentElementary.FindChild ("Medium").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Hard").transform.localPosition - new Vector3 (0, dy * 4, 0);
						parentElementary.FindChild ("Hard").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Expert").transform.localPosition - new Vector3 (0, dy * 5, 0);
						parentElementary.FindChild ("Expert").transform.localPosition = currPos;
				
						// Subtracting a negative offset moves these four buttons up by addition,
						// which is 15 or 10.
						currPos = parentElementary.FindChild ("Help").transform.localPosition - new Vector3 (0, -addition, 0);
						parentElementary.FindChild ("Help").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("LeaderBord").transform.localPosition - new Vector3 (0, -addition, 0);
						parentElementary.FindChild ("LeaderBord").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Settings").transform.localPosition - new Vector3 (0, -addition, 0);
						parentElementary.FindChild ("Settings").transform.localPosition = currPos;
						currPos = parentElementary.FindChild ("Stats").transform.localPosition - new Vector3 (0, -addition, 0);
						parentElementary.FindChild ("Stats").transform.localPosition = currPos;
						}
	}

	// Use this for initialization
	public void Start () {
		if (PlayerPrefs.HasKey ("AdBuy")) {
			NGUITools.SetActive(turnOfAdsButton, false);
			ShiftPanels();
		}
	}
}
