/*
 * Wraps the object's TweenAlpha so it plays forward on enable and backward on demand, and then
 * hides a chosen object. Awake snapshots the tween's from, to, callback and receiver. Each play
 * restores that snapshot first, which undoes what playInvertedTween changed.
 */
using UnityEngine;

public class resetTweenAlpha : MonoBehaviour {
	
	public bool resetOnEnable;
		
	private TweenAlpha TA;
	private bool _resetOnNextEnable;
	private float _from;
	private float _to;
	private string _message;
	private GameObject _receiver;
	
	public GameObject DisableWhenFinish;
	
	void Awake()
	{
		_resetOnNextEnable = resetOnEnable;
		
		TA = GetComponent<TweenAlpha>();
		
		save();
	}
	
//	============================================================СОХРАНЕНИЕ И ЗАГРУЗКА СТЕРТЫХ ДАННЫХ================================
	void OnEnable()
	{
		// A false flag from resetOnNextEnable skips the reset only once, because the flag goes
		// back to resetOnEnable right after.
		if(_resetOnNextEnable) TA.Reset();
		_resetOnNextEnable = resetOnEnable;
		
		load();
		
		TA.Play(true);
	}
	
	public void resetOnNextEnable(bool flag)
	{
		_resetOnNextEnable = flag;
	}
		
//	============================================================ВЫПОЛНЕНИЕ АНИМАЦИИ В ОБРАТНУЮ СТОРОНУ================================
	public void playInvertedTween()
	{
		load();
		
		TA.Play(false);
		
		// The receiver and callback are set after load so the restore cannot undo them. When the
		// reverse play ends, disableObject deactivates DisableWhenFinish if it is set.
		TA.eventReceiver = gameObject;
		TA.callWhenFinished = "disableObject";
	}
	
//	============================================================ВСПОМОГАТЕЛЬНЫЕ ФУНКЦИИ=================================================
	void save()
	{
		_from = TA.from;
		_to = TA.to;
		_message = TA.callWhenFinished;
		_receiver = TA.eventReceiver;
	}
	
	void load()
	{
		TA.from = _from;
		TA.to = _to;
		TA.callWhenFinished = _message;
		TA.eventReceiver = _receiver;
	}
	
	void disableObject()
	{
		if(DisableWhenFinish != null)
		{
			NGUITools.SetActive(DisableWhenFinish, false);
		}
	}
}
