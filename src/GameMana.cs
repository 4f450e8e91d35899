using UnityEngine;

public class GameMana : MonoBehaviour
{
	public static float k;
	public static bool stat;
	public GameObject dem;
	// Start is called before the first frame update
	void Start()
	{
		stat = false;
		k = 0f;
	}

	// Update is called once per frame
	void Update()
	{
		// The timer only runs until the marker has flashed once. After that, stat stays true.
		if (stat==false)
		{
			k += Time.deltaTime; 
		}

		// The marker shows while k is strictly between 1 and 2 seconds.
		if (k>1f && k<2f)
		{
			dem.SetActive(true);
		}
		if (k>2f)
		{
			dem.SetActive(false);
			stat = true;
			k = 0f;
		}
	}
}
