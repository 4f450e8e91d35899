/*
 * Shows the same outcome panels as the fight result, but a win also raises TienStage.Len to NN and
 * saves it under "tiepp" when it was lower.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultStage : MonoBehaviour
{
	public GameObject win, lose, draw, thoat;
	public string vee;

	public int NN;

	// Update is called once per frame
	void Update()
	{
		// GetInt returns 0 for a missing key, so NN is 1 before any stage pick, while picking
		// stage 4 gives NN = 5.
		NN = (PlayerPrefs.GetInt("stage")) + 1;
		if (HealthEne.Mau <= 0 || HealthPla.Mau <= 0)
		{
			StartCoroutine(KetThuc());
		}
	}

	IEnumerator KetThuc()
	{
		yield return new WaitForSeconds(1f);

		if (HealthEne.Mau <= 0 && HealthPla.Mau > 0)
		{
			win.SetActive(true);
			// Only ever raises the value: with Len 7 and NN 5, nothing is written.
			if (TienStage.Len < NN)
			{
				TienStage.Len = NN;
				PlayerPrefs.SetInt("tiepp", TienStage.Len);
			}
		}

		if (HealthEne.Mau > 0 && HealthPla.Mau <= 0)
		{
			lose.SetActive(true);
		}

		if (HealthEne.Mau <= 0 && HealthPla.Mau <= 0)
		{
			draw.SetActive(true);
		}
		yield return new WaitForSeconds(2f);
		thoat.SetActive(true);

	}
}
