/*
 * Stretches the object once at startup so a background fits screens narrower or wider than 16:9
 * portrait, either adding a padding or multiplying by patch.
 */
using UnityEngine;

public class autoScaleMainBackground : MonoBehaviour {

	public TypePathes typePathes=TypePathes.pixel; 
	public ScaleEnum scale = ScaleEnum.horizontal;
	
	public float patch = 20.0f;
	
	public enum TypePathes{
		pixel,
		scaleObject
	};
	
	public enum ScaleEnum{
		horizontal,
		verticalAndHorizontal
	};
	
	void Awake () {
		// Equals 1 on a 1080x1920 screen; on 800x1280 it is 720/800 = 0.9, so dividing by it
		// widens the object.
		float ratio = Screen.height/16f*9f/Screen.width;
		
		if(typePathes==TypePathes.pixel){
			// The padding grows as ratio shrinks, e.g. 20/0.9 ≈ 22.2.
			float localPatch = patch/ratio;
			if(scale == ScaleEnum.verticalAndHorizontal){
				transform.localScale = new Vector3(transform.localScale.x/ratio+localPatch,
					transform.localScale.y/ratio+localPatch, transform.localScale.z);
			}else{
				transform.localScale = new Vector3(transform.localScale.x/ratio+localPatch, transform.localScale.y,
					transform.localScale.z);
			}
		}else{
			if(scale == ScaleEnum.verticalAndHorizontal){
				transform.localScale = new Vector3(transform.localScale.x/ratio*patch, 
					transform.localScale.y/ratio*patch, transform.localScale.z);
			}else{
				transform.localScale = new Vector3(transform.localScale.x/ratio*patch, transform.localScale.y,
					transform.localScale.z);
			}
		}
	}
}
