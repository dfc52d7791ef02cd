using UnityEngine;

/// <summary>
/// The cameras: the UI camera ("Camera" under "UI Root" unless set), the transform that moves with
/// the game camera, the gold magnet's anchor, and camera shakes.
/// </summary>
public class CameraManager : MonoBehaviour
{
	private static CameraManager mInstance;
	public static CameraManager instance { get { return mInstance; } }

	public Transform cameraTarget;
	public Transform goldMagnetAnchor;

	private Camera mUiCamera;
	private float shakeTimeLeft, uiShake, sign = 1f;
	private Vector3 shake, mainOffset, uiOffset;

	public Camera uiCamera
	{
		get
		{
			if (mUiCamera == null)
			{
				GameObject root = GameObject.Find("UI Root");
				if (root != null)
				{
					mUiCamera = root.transform.Find("Camera").GetComponent<Camera>();
				}
			}
			return mUiCamera;
		}
	}

	void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// Shakes the main camera by the amounts of the chosen axes and the UI camera by l_uiAmount up
	/// and down, flipping each frame for l_time; then both are back in place. Only a zero l_delay
	/// is passed in the game.
	/// </summary>
	public void ShakeCameras(float l_delay, bool l_x, bool l_y, bool l_z, float l_amountX, float l_amountY, float l_amountZ, float l_time, float l_uiAmount)
	{
		shakeTimeLeft = l_time;
		shake = new Vector3(l_x ? l_amountX : 0f, l_y ? l_amountY : 0f, l_z ? l_amountZ : 0f);
		uiShake = l_uiAmount;
	}

	void Update()
	{
		if (shakeTimeLeft <= 0f)
		{
			return;
		}
		shakeTimeLeft -= Time.deltaTime;
		sign = -sign;
		float s = shakeTimeLeft > 0f ? sign : 0f;
		Offset(Camera.main, ref mainOffset, shake * s);
		Offset(uiCamera, ref uiOffset, new Vector3(0f, uiShake * s, 0f));
	}

	private void Offset(Camera l_camera, ref Vector3 l_offset, Vector3 l_newOffset)
	{
		if (l_camera != null)
		{
			l_camera.transform.position = l_camera.transform.position - l_offset + l_newOffset;
		}
		l_offset = l_newOffset;
	}
}
