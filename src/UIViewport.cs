using UnityEngine;

/// <summary>
/// This script, when added to a camera, will set it up to only be drawn in the specified screen rectangle.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera to use to pull the dimensions from.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Transform to pull the dimensions from.
	/// </summary>

	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized viewport: x from the top-left corner, y from the bottom-right, since
			// screen y grows upward.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Orthographic size scales with the rect's height fraction; a height of 0.5 gives half
			// of fullSize.
			float size = fullSize * rect.height;

			// Assign only on change, not every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
