using UnityEngine;

/// <summary>
/// Restricts this camera's rendering to the part of the screen between two corner transforms,
/// as seen by the source camera.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so bottomRight gives the rect's bottom edge. For example,
				// tl (100,500) and br (300,100) on an 800x600 screen give x 0.125, y 0.167, width
				// 0.25 and height 0.667.
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width,
					(tl.y - br.y) / Screen.height);

				// Scaling by the rect height keeps world units the same size as at full screen.
				float size = fullSize * rect.height;

				// Assign only on change.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
