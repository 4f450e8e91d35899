using UnityEngine;

public class cameraScale : MonoBehaviour
{
	public float width;
	public float height;

	// Start is called before the first frame update
	void Start()
	{
		// This forces the camera's width-to-height ratio. For example, width 16 and height 9 give
		// an aspect of about 1.78.
		Camera.main.aspect = width / height;
	}
}
