/*
 * Runs a 20-second cycle. Switching on starts the timer, and the first 10 seconds count down on
 * TimerText. At 10 seconds left, the raw item in OldObject becomes a BreadFried spawned at Anchor.
 * At 0 the cycle resets and the machine switches off.
 */
using UnityEngine;

public class BreadButton : MonoBehaviour 
{
    public GameObject ON;
    public GameObject OFF;
    public bool OnOff = false;
    public bool IsCooking = false;
    public bool IsDone = false;
    public GameObject OldObject;
    public GameObject BreadFried;
    public GameObject Anchor;
    public float FilledBreadTimer;
    public TextMesh TimerText;

     void Start () 
    {
		
	}

    public void Switcher()
    {

        if (OnOff == true)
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
        if (FilledBreadTimer <= 0)
        {
            FilledBreadTimer = 20;
            IsCooking = true;
        }
    }

    void Update () 
    {
        if (IsCooking)
        {
            FilledBreadTimer -= Time.deltaTime;
        }


       if (FilledBreadTimer > 10 && Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            // Subtracting 10 shows only the cooking half, so 17.3 seconds left displays 07.
            TimerText.text = (FilledBreadTimer-10).ToString("00");
            TimerText.color = Color.white;
        }
        else if (FilledBreadTimer > 4 && FilledBreadTimer < 10 && Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            TimerText.text = "Cooked!";
        }
        else if (FilledBreadTimer < 4 && IsCooking && Anchor.GetComponent<Anchor>().OnPlate != null)
        {
            // The offset of 5 means 3.0 seconds left shows as -02, in red.
            TimerText.text = (FilledBreadTimer - 5).ToString("00");
            TimerText.color = Color.red;
        }

    


        if (IsCooking && OldObject != null)
        {
            if (FilledBreadTimer <= 10 && !IsDone)
            {
                Destroy(OldObject);
                OldObject = Instantiate(BreadFried, Anchor.transform.position, Quaternion.Euler(-90, 0, 0));
                // IsDone stops the replacement from repeating on later frames while the timer is
                // between 10 and 0.
                IsDone = true;
                
            }

            if (FilledBreadTimer <= 0)
            {
                // The fried item is destroyed only if something still sits on the plate. Otherwise
                // it is just dropped from OldObject.
                if (Anchor.GetComponent<Anchor>().OnPlate != null)
                {
                    Destroy(OldObject);
                }
                IsCooking = false;

                OldObject = null;
                TimerText.text = null;
                IsDone = false;
                if (OnOff)
                {
                    Switcher();
                }
               
            }

            
        } 


        

    }

}
