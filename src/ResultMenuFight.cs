/*
 * Shows the fight outcome. Once either HealthEne.Mau or HealthPla.Mau drops to zero or below,
 * KetThuc waits one second and activates win, lose or draw by comparing both values, then
 * activates thoat two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class ResultMenuFight : MonoBehaviour
{
	public GameObject win, lose, draw, thoat;

	// Update is called once per frame
	void Update()
	{
		if (HealthEne.Mau <= 0 || HealthPla.Mau<=0)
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
