// Stand-in for the mobile ad SDK: it reaches no ad service. A banner keeps what it was asked and
// says so in a line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public string id;
        public AdSize size;
        public AdPosition position;
        public AdRequest request;
        public bool hidden;

        public BannerView(string adUnitId, AdSize adSize, AdPosition adPosition)
        {
            id = adUnitId;
            size = adSize;
            position = adPosition;
        }

        public void LoadAd(AdRequest adRequest)
        {
            request = adRequest;
            Debug.Log("banner " + id + " requested at " + position);
        }

        public void Hide()
        {
            hidden = true;
            Debug.Log("banner " + id + " hidden");
        }

        public void Destroy()
        {
            Debug.Log("banner " + id + " destroyed");
        }
    }
}
