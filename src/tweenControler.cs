/*
 * Plays an error animation: the object flies toward its cell while tilting, swings between -50 and
 * 50 degrees, then flies back. Completion callbacks chain these steps through
 * switchTweenTransform, and setCellObject and setMusic must be called before playing.
 */
using UnityEngine;

public class tweenControler : MonoBehaviour {

	bool isShaking=false;
	Vector3 startPos, startRot;
	Quaternion startRotQ;
	float rotateDuration;
	float positionDuration;
	
	GameObject cellObject;
	
	// music ------------------------------------
	Sounds playerEffect;
	suondVar sounds;
	
	void Awake () {
		startRotQ = transform.rotation;
		startRot = startRotQ.eulerAngles;
		startPos = transform.position;
		positionDuration = 1.0f;
	}
	
	public void setRotateDuration(float duration){
		rotateDuration = duration;
	}
	
	public void setPositionDuration(float duration){
		positionDuration = duration;
	}
	
	public void setCellObject(GameObject oj){
		cellObject = oj;
		Vector3 vector = cellObject.transform.position - gameObject.transform.position;
		// Duration is planar distance over 1500, e.g. 300 units away gives 0.2 s, or 0.46 s in the
		// small scene.
		positionDuration = Mathf.Pow((Mathf.Pow(vector.x,2)+Mathf.Pow(vector.y,2)),0.5f)/1500.0f;
		positionDuration = (globalVar.scene==globalVar.runningScene.small) ? positionDuration*2.3f
			:positionDuration;
	}
	
	public void playingErrorAnimation(){
		movingToCell();
		rotateToLeftPosition();
	}
	
	public void movingToCell(){
		Vector3 pos = cellObject.transform.position*globalVar.multForFlyingNumbers - gameObject.transform.parent.localPosition;
		
		// Both axes are divided by the parent's x scale to express the target in the parent's
		// local units.
		float scale = transform.parent.localScale.x;
		pos.x = pos.x/scale;
		pos.y = pos.y/scale;
		
		TweenPosition tweener = TweenPosition.Begin(gameObject, positionDuration, pos);
		
		tweener.method = UITweener.Method.EaseIn;
		
		tweener.eventReceiver = gameObject;
		// Finishing the flight starts the shake in switchTweenTransform.
		tweener.callWhenFinished = "switchTweenTransform";
	}
	
	public void rotateToLeftPosition(){
		TweenRotation tweener = GetComponent<TweenRotation>();

		tweener.from = new Vector3(0,0,startRot.z);
		tweener.to = new Vector3(0,0,50);
		
		// Clearing the callback and ending 0.01 s early leaves the flight tween as the only
		// trigger of switchTweenTransform.
		tweener.callWhenFinished = "";
		tweener.duration = positionDuration-0.01f;
		tweener.enabled = true;
		tweener.Play(true);
	}
	
	public void rotateLeft(){
		transform.GetComponent<TweenRotation>().style = UITweener.Style.Once;
		// After this single swing, switchTweenTransform runs again with isShaking true and starts
		// the return.
		transform.GetComponent<TweenRotation>().callWhenFinished = "switchTweenTransform";
		transform.GetComponent<TweenRotation>().Play(true);
	}
	
	public void switchTweenTransform(){
		// isShaking alternates the two phases: the first call shakes, the second sends the object
		// back.
		if( isShaking ){
			isShaking=false;
			
			TweenPosition tweener1 = GetComponent<TweenPosition>();
			// Returns at half the flight time and reports to globalVar.mySudoku when done.
			tweener1.duration = tweener1.duration*0.5f;
			tweener1.Play(false);
			
			tweener1.eventReceiver = globalVar.mySudoku;
			tweener1.callWhenFinished = "stopTweenTransform";
			GetComponent<TweenRotation>().callWhenFinished = "";
			GetComponent<TweenRotation>().duration = positionDuration*0.5f-0.1f;
			GetComponent<TweenRotation>().from = new Vector3(0,0,startRot.z);
			GetComponent<TweenRotation>().to = new Vector3(0,0,50);
			GetComponent<TweenRotation>().Play(false);
		}else{
			// music --------------------
			playerEffect.audioClip = sounds.errorFail;
			playerEffect.play();
			
			isShaking=true;
			GetComponent<TweenRotation>().eventReceiver = gameObject;
			GetComponent<TweenRotation>().callWhenFinished = "rotateLeft";
			// rotateDuration stays 0 until setRotateDuration is called.
			GetComponent<TweenRotation>().duration = rotateDuration;
			GetComponent<TweenRotation>().from = new Vector3(0,0,-50);
			GetComponent<TweenRotation>().to = new Vector3(0,0,50);
			GetComponent<TweenRotation>().Play(false);
		}
	}
	
	// music player -----------------------
	public void setMusic(Sounds sd, suondVar sv){
		playerEffect = sd; sounds = sv;
	}
}
