/*
 * Runs one grill. Switcher toggles the ON and OFF visuals and, when turning on, starts a 25-second
 * cook. Update counts the timer down and shows progress on TimerText while the Anchor holds
 * something. At 15 seconds it swaps the raw cutlet in OldObject for a fried copy, and at zero it
 * clears the cook and switches the button off.
 */
using UnityEngine;

public class CutletButton : MonoBehaviour {
    public GameObject ON;
    public GameObject OFF;
    public bool OnOff;
    public bool IsCooking;
    public bool IsDone;
    public GameObject OldObject;
    public GameObject CutletFried;
	public GameObject Anchor;
    public float FilledCutletTimer;
    public TextMesh TimerText;
	// Use this for initialization
	void Start () {
	
	}
    public void Switcher()
    {
        if (OnOff)
        {
            OFF.SetActive(true);
            ON.SetActive(false);
            OnOff = false;
        }
        else
        {
            OFF.SetActive(false);
            ON.SetActive(true);
            OnOff = true;
            Cooking();
            
        }
    }

    public void Cooking()
    {
        // A cook already in progress is not restarted, and turning the button off never stops the
        // countdown either.
        if (FilledCutletTimer <= 0)
        {
            FilledCutletTimer = 25;
            IsCooking = true;
        }
    }
    void Update()
    {
        if (IsCooking)
        {
            FilledCutletTimer -= Time.deltaTime;
        }
        // Phases: above 15 the text shows the seconds left until cooked (20.3 shows 05), then
        // Cooked! until 9, then a red countdown.
        if (FilledCutletTimer > 15 && Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            TimerText.text = (FilledCutletTimer - 15).ToString("00");
            TimerText.color = Color.white;
        }
        else if (FilledCutletTimer > 9 && FilledCutletTimer < 15 && Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            TimerText.text = "Cooked!";
        }
        else if (FilledCutletTimer < 12 && IsCooking &&Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            TimerText.text = (FilledCutletTimer - 10).ToString("00");
            TimerText.color = Color.red;
        }
        if (IsCooking && OldObject!= null && FilledCutletTimer<=15)
        {
            if (!IsDone)
            {
                Destroy(OldObject);
                OldObject = Instantiate(CutletFried, Anchor.transform.position, Quaternion.identity);
                IsDone = true;
            }
            if (FilledCutletTimer<=0 && IsDone)
            {
                // The fried cutlet is destroyed only if the plate still holds something; a cutlet
                // already taken away survives, since OldObject is cleared either way.
                if (Anchor.GetComponent<Anchor>().OnPlate != null)
                {
                    Destroy(OldObject);
                }
                IsCooking = false;
                TimerText.text = null;
                OldObject = null;
                IsDone = false;
                if (OnOff)
                {
                    Switcher();
                }
            }
        }
    }
}
