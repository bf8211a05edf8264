/*
 * After loadTimer unscaled seconds, shows one crosspromo-tagged Heyzap interstitial, requests the
 * next, then destroys its own GameObject.
 */
using UnityEngine;

public class GBNHZCrosspromoShow : MonoBehaviour {



	public float loadTimer = 1;
	private void Start(){
		
	}
	private void Update(){
		
		loadTimer -= Time.unscaledDeltaTime;
		if(loadTimer < 0){
			Heyzap.HZInterstitialAd.ShowWithOptions(new Heyzap.HZShowOptions{
				Tag = "crosspromo"
			});
			Heyzap.HZInterstitialAd.Fetch("crosspromo");
            Destroy(gameObject);
		}
}
}
