/*
 * Preserves and replays a TweenScale on the same object. Awake copies the tween's from, to,
 * callWhenFinished and eventReceiver, and each enable restores that copy and plays forward.
 * playInvertedTween plays backward and routes the finish callback to disableObject.
 */
using UnityEngine;

public class resetTweenScale : MonoBehaviour {
	public bool resetOnEnable;
	public GameObject DisableWhenFinish;

	TweenScale TS;
	bool _resetOnNextEnable;
	Vector3 _from;
	Vector3 _to;
	string _message;
	GameObject _receiver;

	void Awake(){
		_resetOnNextEnable = resetOnEnable;
		TS = GetComponent<TweenScale>();
		save ();
	}
	
	void OnEnable(){
		if(_resetOnNextEnable){
			TS.Reset();
		}
		
		_resetOnNextEnable = resetOnEnable;
		// Restoring here also undoes the callback redirect left by an earlier playInvertedTween.
		load ();
		TS.Play(true);
	}

	public void resetOnNextEnable(bool flag){
		_resetOnNextEnable = flag;
	}

	public void playInvertedTween(){
		load ();
		TS.Play(false);
		// Set after load, so the saved callback is replaced for this reverse run only.
		TS.eventReceiver = this.gameObject;
		TS.callWhenFinished = "disableObject";
	}

	void save(){
		_from = TS.from;
		_to = TS.to;
		_message = TS.callWhenFinished;
		_receiver = TS.eventReceiver;	
	}

	void load(){
		TS.from = _from;
		TS.to = _to;
		TS.callWhenFinished = _message;
		TS.eventReceiver = _receiver;
	}

	void disableObject(){
		if(DisableWhenFinish != null){
			NGUITools.SetActive(DisableWhenFinish,false);
		}
	}

}
