/*
 * Slides NGUI screens vertically with TweenPosition to switch between them. Awake fixes the slide
 * distance _heightScene, and the first Update disables tagged anchors, hides the screens that
 * Awake activated, and then either starts the tutorial or may show the rate-it popup. The methods
 * that move a screen away add it to outScreens, show blockedTouch, and point one tween's finish
 * callback at returnPanel. returnPanel moves every queued screen back to the origin, deactivates
 * it, clears the queue and hides blockedTouch.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrossingsScreens : MonoBehaviour {
	

	public GameObject mainScreen;
	private float _duration;
	public GameObject winScreen;
	public GameObject optionScreen;
	public GameObject statisticsScreen;
	public GameObject gameScreen;
	public GameObject resumeScreen;
	public GameObject unlockedScreen;
	public GameObject tutorialScreen;

	public GameObject blockedTouch;

	/// <summary>
	/// Screens waiting to be reset by returnPanel; filled by every transition except crossingIn.
	/// </summary>
	private List<GameObject> outScreens = new List<GameObject>();

	public GameObject noConnectionPopUp;
	public GameObject quitPopUp;
	public GameObject rateItPopUp;

	private bool anchorInPosition;
	private float _heightScene;

	void Awake () {
		// инициализация основного окна
		_duration = 0.5f;
		anchorInPosition = false;

		NGUITools.SetActive(optionScreen, true);
		NGUITools.SetActive (statisticsScreen, true);
		NGUITools.SetActive(gameScreen, true);
		NGUITools.SetActive (tutorialScreen, true);

		Transform _mainAnchor = gameScreen.transform.parent;
		if (_mainAnchor != null) {
		
			_heightScene = _mainAnchor.localScale.y * 2;
		} else {
		
			Debug.LogError("not found main Anchor");
		}
		// The slide distance used is 1280 units, scaled below for tall screens.
		_heightScene = 1280;

		float _heightDevice = Screen.height;
		float _widthDevice = Screen.width;

		// Example: a 1920x1080 portrait screen gives 1.78 > 1.7, so the distance becomes 1280 *
		// 1.194 = 1528.32.
		if ((_heightDevice / _widthDevice) > 1.7f) {

			_heightScene = _heightScene * 1.194f;
		}
	}

	void Update() {

		// The flag makes this block run once, on the first frame after Awake, while the screens
		// activated in Awake are still active.
		if (!anchorInPosition) {
		
			GameObject[] _anchors = GameObject.FindGameObjectsWithTag("Anchor");

			foreach (GameObject objAnchor in _anchors) {
			
				objAnchor.GetComponent<UIAnchor>().enabled = false;
			}

			NGUITools.SetActive(optionScreen, false);
			NGUITools.SetActive (statisticsScreen, false);
			NGUITools.SetActive(gameScreen, false);
			NGUITools.SetActive (tutorialScreen, false);

			anchorInPosition = true;

            // проверка на первый запуск, если первый запуск и запуск с тестовой сложностью
            if (!PlayerPrefs.HasKey("TutorialLevel"))
            {

                runButtonControl _tutorialRunButton = mainScreen.transform.FindChild("Elementary").GetComponent<runButtonControl>();
                resumeControl _tutorialResumeControl = _tutorialRunButton.resumeScreen.GetComponent<resumeControl>();
                _tutorialResumeControl.setDifficult("Elementary");
                _tutorialResumeControl.noCrossingNext();
                _tutorialResumeControl.pressNo();
            }
            else
            {

                if(!PlayerPrefs.HasKey("RateItWasShowed"))
                {
                    if (GPGSAuthenticate.isOnline())
                    {
                        // The threshold defaults to 5 solved games the first time it is needed.
                        if (!PlayerPrefs.HasKey("GameForShowRateIt"))
                        {
                            PlayerPrefs.SetInt("GameForShowRateIt", 5);
                        }

                        if (PlayerPrefs.GetInt("GameForShowRateIt") <= PlayerPrefs.GetInt("OverallSolved"))
                        {
                            NGUITools.SetActive(rateItPopUp, true);
                            globalVar.stGame = statusGame.inRateItPopUp;
                        }
                    }
                }
            }
		}
	}
	
	/// <summary>
	/// Slides the screen up by a full scene height and hands it to returnPanel when the tween ends;
	/// mult is not read.
	/// </summary>
	public void crossingOut(GameObject outScreen, float mult = 1)
	{
		outScreens.Add(outScreen);

		NGUITools.SetActive(outScreen, true);
		
		var outTween = TweenPosition.Begin(outScreen, _duration, outScreen.transform.localPosition + new Vector3(0, _heightScene, 0) );
		outTween.method = UITweener.Method.EaseInOut;
		outTween.eventReceiver = this.gameObject;
		outTween.callWhenFinished = "returnPanel";
	
		blockedTouch.SetActive(true);
	}	
	
	/// <summary>
	/// Starts the screen one height below and tweens it back to where it was; it is not queued, so
	/// returnPanel never resets it.
	/// </summary>
	public void crossingIn(GameObject inScreen)
	{
		NGUITools.SetActive(inScreen, true);

		inScreen.transform.localPosition = inScreen.transform.localPosition - new Vector3(0, _heightScene, 0);

		var inTween = TweenPosition.Begin(inScreen, _duration,  inScreen.transform.localPosition + new Vector3(0, _heightScene, 0) );
		inTween.method = UITweener.Method.EaseInOut;
		inTween.callWhenFinished = string.Empty;
		
	}
	
	public void crossing(GameObject outScreen, GameObject inScreen)
	{
		
		outScreens.Add(outScreen);
		NGUITools.SetActive(inScreen, true);
		NGUITools.SetActive(outScreen, true);
		
		// The outgoing screen rises only half a height while the incoming one rises a full height
		// from below.
		var outTween = TweenPosition.Begin(outScreen, _duration, outScreen.transform.localPosition + new Vector3(0, _heightScene / 2, 0));
		outTween.method = UITweener.Method.EaseInOut;
		outTween.eventReceiver = this.gameObject;
		outTween.callWhenFinished = "returnPanel";
		
		inScreen.transform.localPosition = inScreen.transform.localPosition -  new Vector3(0, _heightScene, 0);
		
		var inTween = TweenPosition.Begin(inScreen, _duration,  inScreen.transform.localPosition + new Vector3(0, _heightScene, 0) );
		inTween.method = UITweener.Method.EaseInOut;
		inTween.callWhenFinished = string.Empty;
		
		blockedTouch.SetActive(true);

		globalVar.isCrossing = true;
	}
	
	public void inverseCrossing(GameObject outScreen, GameObject inScreen)
	{
		outScreens.Add(outScreen);
		NGUITools.SetActive(inScreen, true);
		NGUITools.SetActive(outScreen, true);
		
		// Reverse direction: the outgoing tween has no callback, so returnPanel fires when the
		// incoming screen finishes dropping half a height into place.
		var outTween = TweenPosition.Begin(outScreen, _duration, outScreen.transform.localPosition - new Vector3(0, _heightScene, 0));
		outTween.method = UITweener.Method.EaseInOut;
		outTween.callWhenFinished = string.Empty;

		inScreen.transform.localPosition = inScreen.transform.localPosition + new Vector3(0, _heightScene / 2, 0);
		
		var inTween = TweenPosition.Begin(inScreen, _duration,  inScreen.transform.localPosition - new Vector3(0, _heightScene/2, 0) );
		inTween.method = UITweener.Method.EaseInOut;
		inTween.eventReceiver = this.gameObject;
		inTween.callWhenFinished = "returnPanel";
		
		blockedTouch.SetActive(true);

		globalVar.isCrossing = true;

	}
	
	public void inverseCrossingOut(GameObject outScreen)
	{
		outScreens.Add(outScreen);
		NGUITools.SetActive(outScreen, true);
	
		
		var outTween = TweenPosition.Begin(outScreen, _duration, outScreen.transform.localPosition - new Vector3(0, _heightScene, 0));
		outTween.method = UITweener.Method.EaseInOut;
		outTween.eventReceiver = this.gameObject;
		outTween.callWhenFinished = "returnPanel";
		
		blockedTouch.SetActive(true);

		globalVar.isCrossing = true;
	}

	public void returnPanel()
	{
		// Each queued screen is put back at x = 0, y = 0 with its own z, ready for its next entry.
		for (int i = 0; i < outScreens.Count; i++) {
		
			outScreens[i].transform.localPosition = new Vector3(0, 0, outScreens[i].transform.localPosition.z);

			TweenPosition _tween = outScreens[i].GetComponent<TweenPosition>();

			_tween.Reset();
			// The tween target is set to the restored position so that the tweener's stored target
			// matches where the screen now sits.
			_tween.to = outScreens[i].transform.localPosition;
			outScreens[i].SetActive(false);
	
		}
	
		outScreens.Clear();
	
		blockedTouch.SetActive(false);

		globalVar.isCrossing = false;

	}
}
