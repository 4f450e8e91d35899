using UnityEngine;
using UnityEngine.UI;

public class VDgui : MonoBehaviour
{

	public Texture2D text;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnGUI()
	{
		// The rectangle is in screen pixels: it starts at (40, 40) and is 80 wide and 20 tall.
		if (GUI.Button(new Rect(40, 40, 80, 20), text))
		{
			print("but1");
		}
	}
}
