/*
 * After activeRotate, spins the object about its forward axis and scales cells through scaleCells
 * while it turns. It stops once the rotation quaternion's z drops below -0.000001, then snaps back
 * to identity.
 */
using UnityEngine;

public class mySpin : MonoBehaviour
{
	bool rotate;
	Transform mTrans;
	
	void Start ()
	{
		gameObject.AddComponent("scaleCells");
		
		mTrans = transform;
		rotate = false;
	}
	
	void Update ()
	{
		if(rotate && mTrans.rotation.z > -0.000001f)
		{
			GetComponent<scaleCells>().actionScale(true);

			transform.RotateAroundLocal(Vector3.forward, 9f*Time.deltaTime);	
		}
		else if(rotate)
		{
			GetComponent<scaleCells>().actionScale(false);
			
			rotate = false;
			mTrans.localRotation = Quaternion.identity;
		}
	}
	
	public void activeRotate()
	{
		rotate = true;
	}
}
