using UnityEngine;

public class GBNHZshow : MonoBehaviour {

    public bool showOnEnable = true;
    //если true - то каждый раз когда включается объект на котором висит скрипт (основное меню) будет видео-реклама, если заупщен редактор анти-андр.

	public float loadtime = 1f;
	//сколько секунд ждать после запрашивания видео показа про загрузку

	public float updatetime = 120f;
	//время для следующего видеопоказа: 120 = 2 минуты


	public float t = 0;
    bool isPause = false;
	
	void Awake() {

        Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            if ( adState.Equals("show")) {
                PauseOn();
            }
            if ( adState.Equals("hide")) {
                // Notify the user that the ad was hidden. Optional.
                PauseOff();
                Heyzap.HZInterstitialAd.Fetch();
            }
            if ( adState.Equals("click")) {
                // Notify the user that the ad was clicked. Optional.
            }
            if ( adState.Equals("failed")) {
                // Notify the user that the ad failed to show for some reason. Optional.
            }
            if ( adState.Equals("available")) {
                // This state is equivalent to calling `HZInterstitialAd.IsAvailable` and having it return true
            }
            if ( adState.Equals("fetch_failed")) {
                // This state is equivalent to calling `HZInterstitialAd.IsAvailable` and having it return false
            }
            if ( adState.Equals("audio_starting")) {
                // The SDK is about to play audio. Mute any background music.
            }
            if ( adState.Equals("audio_finished")) {
                // The SDK is done playing audio. Unmute any background music.
            }
        };

		Heyzap.HZInterstitialAd.SetDisplayListener(listener);



	}


	
	private void OnEnable() { // при вклчении работает скрипт, когда на основном экране он отключает объект
		t = updatetime;

		if(showOnEnable){
		Show();}

		Heyzap.HZInterstitialAd.Fetch();

	}
	void PauseOn (){
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
			Time.timeScale= 0;//для остановки всего
			AudioListener.volume = 0;// для остановки звука


	}
	
	void PauseOff ()
	{	
		Time.timeScale= 1;//для воспроизведения 
        if (isPause) {  Time.timeScale = 0; isPause = false; }
        AudioListener.volume = 1; // для воспроизведения звука
	}
	
	public void Show(){
		
		#if UNITY_EDITOR

        Debug.Log("Show ADS"); // для проверки в Эдиторе

        #endif
		
        t = loadtime; //запрос на показ рекламы через некоторое время

	}

    public void ShowNow() {

        #if UNITY_EDITOR

        Debug.Log("Show ADS"); // для проверки в Эдиторе

        #endif


        if (Heyzap.HZInterstitialAd.IsAvailable ()) {

            t = updatetime; //время следующего показа, сбрасывание
            Heyzap.HZInterstitialAd.Show (); //показ видеорекламы

            };

    }



    void Update () {


        t -= Time.unscaledDeltaTime;


        if (t < 0) {

            if (Heyzap.HZInterstitialAd.IsAvailable ()) {

                t = updatetime; //время следующего показа, сбрасывание
                Heyzap.HZInterstitialAd.Show (); //показ видеорекламы
   
            }

            //2 попытки на пересчет
            if (t < -loadtime * 1.2f) {
                t = updatetime;
            }

        }


	}

}
