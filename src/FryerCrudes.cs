/*
 * Runs the deep fryer. FryingGo starts a 20-second fry of the raw fries that GeneralTrigger stored
 * in OnPlate. Update shows oil and fryer visuals by oil level and counts down. At zero it destroys
 * the raw fries, spawns FryingCrud and uses one unit of oil.
 */
using UnityEngine;

public class FryerCrudes : MonoBehaviour {
    public GameObject OnPlate;
    public float FryerTimer;
    public bool Frying;
    public GameObject FryingCrud;
    public float oil;
	public GameObject[] OilLevel;
	public GameObject[] DeepFryer;
    public TextMesh FryerTimerText;
	// Use this for initialization
	void Start () {
	
	}
    public void FryingGo()
    {
        Frying = true;
        FryerTimer = 20;
    }
    /// <summary>
    /// The raw fries leaving the trigger clear OnPlate.
    /// </summary>
    public void OnTriggerExit(Collider Col)
    {
            if (Col.gameObject == OnPlate)
            {
                OnPlate = null;
            }
    }
    // Update is called once per frame
    void Update () {
		DeepFryer [0].SetActive (false);
		DeepFryer [1].SetActive (false);
		// Oil is compared with exact values, so a level between the listed ones changes no level
		// visual.
		if (oil >= 2) 
		{
			OilLevel [0].SetActive (true);
			if (Frying)
			{
				DeepFryer [0].SetActive (true);
				DeepFryer [1].SetActive (true);
			}
		} 
		else if (oil == 1) 
		{
			OilLevel [0].SetActive (false);
			OilLevel [1].SetActive (true);
			if (Frying)
			{
				DeepFryer [0].SetActive (false);
				DeepFryer [1].SetActive (true);
			}
		} 
		else if (oil == 0) 
		{
			OilLevel [0].SetActive (false);
			OilLevel [1].SetActive (false);
			if (Frying)
			{
				DeepFryer [0].SetActive (false);
				DeepFryer [1].SetActive (false);
			}
		}
        if (Frying)
        {
            FryerTimer -= Time.deltaTime;
            FryerTimerText.text = FryerTimer.ToString("00");
            if (FryerTimer <= 0)
            {
                Frying = false;
                FryerTimerText.text = null;
                FryerTimer = 0;
                Destroy(OnPlate);
                // Instantiate without a position places the fried fries where the FryingCrud
                // prefab's own transform puts them.
                Instantiate(FryingCrud);
				oil-- ;
            }
        }
	}
}
