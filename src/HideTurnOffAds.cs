using UnityEngine;

public class HideTurnOffAds : MonoBehaviour {

	public GameObject turnOfAdsButton;
	private bool _isShift;

	public void ShiftPanels()
	{
		if (!_isShift) {
						float dy = 8, addction = 15;
						if(globalVar.scene == globalVar.runningScene.small)
						{
							dy-=5;
							addction-=5;
						}
						_isShift = true;
						Transform parentElementary = turnOfAdsButton.transform.parent;
						Vector3 currPosElementary = parentElementary.FindChild ("Elementary").transform.localPosition - new Vector3 (0, dy, 0);
						parentElementary.FindChild ("Elementary").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Easy").transform.localPosition - new Vector3 (0, dy * 2, 0);
						parentElementary.FindChild ("Easy").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Medium").transform.localPosition - new Vector3 (0, dy * 3, 0);
						parentElementary.FindChild ("Medium").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Hard").transform.localPosition - new Vector3 (0, dy * 4, 0);
						parentElementary.FindChild ("Hard").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Expert").transform.localPosition - new Vector3 (0, dy * 5, 0);
						parentElementary.FindChild ("Expert").transform.localPosition = currPosElementary;
				
						currPosElementary = parentElementary.FindChild ("Help").transform.localPosition - new Vector3 (0, -addction, 0);
						parentElementary.FindChild ("Help").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("LeaderBord").transform.localPosition - new Vector3 (0, -addction, 0);
						parentElementary.FindChild ("LeaderBord").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Settings").transform.localPosition - new Vector3 (0, -addction, 0);
						parentElementary.FindChild ("Settings").transform.localPosition = currPosElementary;
						currPosElementary = parentElementary.FindChild ("Stats").transform.localPosition - new Vector3 (0, -addction, 0);
						parentElementary.FindChild ("Stats").transform.localPosition = currPosElementary;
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
