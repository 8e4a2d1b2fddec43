/*
 * Fits the UI to the screen's ratio of height to width. Awake hides the object, schedules turn to
 * show it again after 0.01 seconds, and rescales the anchor at once. Start then adds tweaks for
 * the middle band. Three bands are used: below 1.4 is wide, between 1.4 and 1.7 is average, and
 * above 1.7 is long. Children are found by name, so a renamed scene object makes these lookups
 * return null.
 */
using UnityEngine;

public class iosAutoScale : MonoBehaviour 
{
	public UIAnchor anchor;
	
	void Awake()
	{
		NGUITools.SetActive(gameObject, false);
		Invoke("turn", 0.01f);
		recalculateResolution(true);		
	}
	
	void Start () 
	{
		if(isAverageResolution())
		{
			Transform tmpNumButtons = anchor.transform.FindChild("gameScreen").FindChild("numButtons");
			// On average screens, each button whose indexNumButton is even moves up 15 local
			// units, so buttons 0, 2 and 4 sit above 1, 3 and 5.
			for (int i = 0; i < tmpNumButtons.childCount; i++)
			{
				Transform child = tmpNumButtons.GetChild(i);
				if(child.GetComponent<numButtonControl>().indexNumButton % 2 == 0)
				{
					Vector3 tmpV1 = child.localPosition;
					child.localPosition = new Vector3(tmpV1.x, tmpV1.y + 15f, tmpV1.z);
				}
			}
			
			// The Difficult label is hidden, and the win menu grows by 10% and moves 70 units
			// down.
			Transform tmp1 = anchor.transform.FindChild("gameScreen").FindChild("Difficult");
			NGUITools.SetActive(tmp1.gameObject, false);
			
			anchor.transform.FindChild("WinMenu").localScale *= 1.1f;
			Vector3 winMenuPosition = anchor.transform.FindChild("WinMenu").localPosition;
			anchor.transform.FindChild("WinMenu").localPosition = new Vector3(winMenuPosition.x, winMenuPosition.y - 70f, winMenuPosition.z);
		}
	}
	
	public void turn()
	{
		NGUITools.SetActive(gameObject, true);
	}
	
//	================================================сжать изображение чтобы поместиться на экран==============================
	void recalculateResolution(bool first = false)
	{
		Transform anchorChild = anchor.transform;
		float width = Screen.width;
		float height = Screen.height;
		
		// Wide screens scale by height, the others by width. For example, 768x1024 has a ratio of
		// 1.33, so the scale becomes 1024 / 2 = 512, while 1080x1920 takes the else branch with
		// 1080 * 0.7529412 ≈ 813.2.
		if(isWideResolution())
		{
			// размер масштаба
			Vector3 tmpScale = anchorChild.localScale;
			tmpScale.x = height / 2f;
			tmpScale.y = height / 2f;
			anchorChild.localScale = tmpScale;
			
			Transform tmp = anchorChild.FindChild("gameScreen").FindChild("Score");
			tmp.GetComponent<UIAnchor>().relativeOffset.y = -0.11f;
			tmp.localScale /= 1.2f;
			
			tmp = anchorChild.FindChild("gameScreen").FindChild("field");
			tmp.GetComponent<UIAnchor>().relativeOffset.y = -0.065f;
			tmp.localScale = new Vector3(1.1f, 1.1f, 1f);
		}
		else 
		{
			float multRatioResolution = 0.7529412f;
			Vector3 tmpScale = anchorChild.localScale;
			tmpScale.x = width * multRatioResolution;
			tmpScale.y = width * multRatioResolution;
			anchorChild.localScale = tmpScale;
		}
		
		// With first false, the else branch runs even on long screens.
		if(isLongResolution() && first == true)
		{
			Transform tmp = anchorChild.FindChild("gameScreen").FindChild("background");
			Vector3 tmpScale = tmp.localScale;
			tmpScale.x *= 1.3f;
			tmpScale.y *= 1.3f;
			tmp.localScale = tmpScale;
			
			globalVar.multForFlyingNumbers = 1.2f;
			
			// Each direct child except gameScreen grows by 1.181, and mainMenu by 1.1 instead.
			// gameScreen only has its background shrunk in height by 1.1 after the 1.3 growth
			// above, a net of about 1.18 vertically.
			for (int i = 0; i < anchorChild.childCount; i++)
			{
				Transform child = anchorChild.GetChild(i);
				
				float tmpNumRatioResolution = 1.181f;
				if(child.name == "gameScreen")
				{
					Vector3 tmpScaleBackground = child.FindChild("background").localScale;
					tmpScaleBackground.y /= 1.1f;
					child.FindChild("background").localScale = tmpScaleBackground;
				}
				else 
				{
					if(child.name == "mainMenu")
					{
						tmpNumRatioResolution = 1.1f;
					}
				
					tmpScale = child.localScale;
					tmpScale.x *= tmpNumRatioResolution;
					tmpScale.y *= tmpNumRatioResolution;
					child.localScale = tmpScale;
				}
			}
			
			Transform tmp1 = anchorChild.FindChild("gameScreen").FindChild("Score");
			tmp1.GetComponent<UIAnchor>().relativeOffset.y = -0.115f;
			
			Transform tmp2 = anchorChild.FindChild("OptionMenu").FindChild("Game");
			Vector3 tmpV3;
			BetterList<Transform> icons = new BetterList<Transform>();
			icons.Add(tmp2.FindChild("ARNotes").FindChild("ARNotesIcon"));
			icons.Add(tmp2.FindChild("HNotes").FindChild("HNotesIcon"));
			icons.Add(tmp2.FindChild("ShowTimer").FindChild("ShowTimerIcon"));
			icons.Add(tmp2.FindChild("UASelect").FindChild("UASelectIcon"));
			// The four option icons each move 11 units to the right.
			foreach (Transform icon in icons)
			{
				tmpV3 = icon.localPosition;
				tmpV3.x += 11f;
				icon.localPosition = tmpV3;
			}
		}
		else
		{
			float multText = 1.15f;
			
			Transform tmp2 = anchorChild.FindChild("OptionMenu").FindChild("Game");
			tmp2.FindChild("ARNotes").localScale *= multText;
			tmp2.FindChild("HNotes").localScale *= multText;
			tmp2.FindChild("ShowTimer").localScale *= multText;
			tmp2.FindChild("UASelect").localScale *= multText;
			
			tmp2 = anchorChild.FindChild("OptionMenu").FindChild("Sounds");
			tmp2.FindChild("Melody").localScale *= multText;
			tmp2.FindChild("Effect").localScale *= multText;
		}
	}
	
	/// <summary>
	/// A ratio of exactly 1.4 or 1.7 is in no band, so it gets neither the Start tweaks nor the
	/// long branch, and it scales by width.
	/// </summary>
	bool isAverageResolution()
	{
		float width = Screen.width;
		float height = Screen.height;
		return (height/width > 1.4f && height/width < 1.7f);
	}
	
	bool isWideResolution()
	{
		float width = Screen.width;
		float height = Screen.height;
		return (height/width < 1.4f);
	}
	
	bool isLongResolution()
	{
		float width = Screen.width;
		float height = Screen.height;
		return (height/width > 1.7f);
	}
}
