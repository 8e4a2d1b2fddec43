/*
 * On click, stops each alpha and scale tween helper under the button's parent, the parent
 * included, from resetting its tween on the next enable; GetComponentsInChildren skips inactive
 * objects by default.
 */
using UnityEngine;

public class reseterAnimationResumePanel : MonoBehaviour 
{
    void OnClick()
	{
		Transform[] allChildren = transform.parent.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in allChildren) 
		{
			resetTweenAlpha tmpRTA = child.GetComponent<resetTweenAlpha> ();
			if(tmpRTA != null)
			{
				tmpRTA.resetOnNextEnable(false);
			}
			resetTweenScale tmpRTS = child.GetComponent<resetTweenScale> ();
			if(tmpRTS != null)
			{
				tmpRTS.resetOnNextEnable(false);
			}
		}
	}
}
