/*
 * Starts the Heyzap SDK when the scene starts, optionally opens its mediation test suite, then
 * prefetches an interstitial.
 */
using UnityEngine;

public class GBNHZinit : MonoBehaviour {

    public bool testAds;
	

	
	void Start () {

		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 1);	

            Debug.Log("HEYZAP IS LOADED");


        if (testAds) {
            Heyzap.HeyzapAds.ShowMediationTestSuite();
        }

            Heyzap.HZInterstitialAd.Fetch();
		}
	}
