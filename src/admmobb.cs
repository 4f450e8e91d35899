using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GoogleMobileAds.Api;

public class admmobb : MonoBehaviour
{
	private BannerView ban;
	
	
	// Start is called before the first frame update
	void Start()
	{
		StartCoroutine(LoadddAD());
	}

	IEnumerator LoadddAD()
	{
		// The banner is requested one second after Start.
		yield return new WaitForSeconds(1f);
		RequestBanner();
	}

	void RequestBanner()
	{
		string id = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		ban = new BannerView(id, AdSize.Banner, AdPosition.Bottom);
		AdRequest req = new AdRequest.Builder().Build();
		ban.LoadAd(req);
	}

	// The banner is native and outlives the scene, so it goes with this object.
	void OnDestroy()
	{
		if (ban != null)
		{
			ban.Destroy();
		}
	}

	public void an()
	{
		// Call this only after RequestBanner has run. Before that, ban is unset.
		ban.Hide();
	}
}
