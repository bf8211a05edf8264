using UnityEngine;

/// <summary>
/// Each instance handles one request: it fetches a rewarded ad, shows it within 3.5 s or gives up,
/// then destroys itself.
/// </summary>
public class GBNHZshowReward : MonoBehaviour {
    public GameObject btn;
    public int rewardType = 0;
    //0-деньги

     bool showOnEnable = true;

    float loadtime = 3.5f;
	//сколько секунд ждать после запрашивания показа про загрузку

	float updatetime = 10000;

	float t = 0;
    bool isPause = false;

	void Awake() {

        // Set here, before ShowReward in this same Awake reads it.
        loadtime = 3.5f;
        // Pushes t far above 2, so polling stops once the ad is shown.
        updatetime = 10000;

        ShowReward();

	}

	void Start() {
		
        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            if ( adState.Equals("show")) {
            }
            // On hide, the player gets 30 money and play resumes through GameManager.
            // GameObject.Find returns null for missing or inactive objects, and the calls here
            // would then throw.
            if ( adState.Equals("hide")) {
                // Notify the user that the ad was hidden. Optional.
                
                GameObject.Find("FirstPersonCharacter").GetComponent<Money>().YourMoney += 30;

                GameObject.Find("GameManager").GetComponent<GameManager>().ButtonPause(false);

                if (rewardType == 0) { }
                else if (rewardType == 1) { }


                
            }
            if ( adState.Equals("click")) {
                // Notify the user that the ad was clicked. Optional.
            }
            if ( adState.Equals("failed")) {
                // Notify the user that the ad failed to show for some reason. Optional.
            }
            if ( adState.Equals("available")) {
                // This state is equivalent to calling `HZIncentivizedAd.IsAvailable` and having it return true
            }
            if ( adState.Equals("fetch_failed")) {
                // This state is equivalent to calling `HZIncentivizedAd.IsAvailable` and having it return false
            }
            if ( adState.Equals("audio_starting")) {
                // The SDK is about to play audio. Mute any background music.
            }
            if ( adState.Equals("audio_finished")) {
                // The SDK is done playing audio. Unmute any background music.
            }
        };

        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);

}

    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        Time.timeScale = 0;//для остановки всего
        AudioListener.volume = 0;// для остановки звука
    }

    void PauseOff()
    {
        Time.timeScale = 1;//для воспроизведения 
        AudioListener.volume = 1; // для воспроизведения звука
    }


    public void ShowReward() {

        t = loadtime; //запрос на показ рекламы через некоторое время
        Heyzap.HZIncentivizedAd.Fetch();

    }


    void Update () {

        // Unscaled, so the wait keeps going with timeScale at 0.
        t -= Time.unscaledDeltaTime;

        // Availability is polled only below 2: with t starting at 3.5, that begins 1.5 s after the
        // fetch.
        if (t < 2)
        {

            // No ad after 3.5 s: end the button's loading state and drop the request. btn must
            // carry GBNHZbtnReward.
            if (t < 0)
            {
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }

            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {

                t = updatetime; //время следующего показа, сбрасывание
                Heyzap.HZIncentivizedAd.Show(); //показ видеорекламы

                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);

            }
        }


	}

}
