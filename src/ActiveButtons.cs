/*
 * Drives a drink machine: switching on starts a 15-second countdown if at least one drink flag is
 * set, and TimeFill shows the seconds left. When the countdown ends with a cup in OldObject, that
 * cup is replaced by one new object per set flag and the machine switches itself off. Switcher and
 * Cooking start a run, and Update does the timing and finishing.
 */
using UnityEngine;

public class ActiveButtons : MonoBehaviour 
{
    public GameObject ON;
    public GameObject OFF;
    public bool OnOff = false;
    public bool Coffee = false;
    public bool Water = false;
    public bool Grape = false;
    public bool Sprite = false;
    public bool Lemonade = false;
    public bool IsCooking = false;
    public bool IsDone = false;
    public GameObject OldObject;
    public GameObject CoffeeFull;
    public GameObject WaterFull;
    public GameObject GrapeFull;
    public GameObject SpriteFull;
    public GameObject LemonadeFull;
    public GameObject Anchor;
    public TextMesh TimeFill;
    public float FilledWaterTimer;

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
            // Only the turn-on branch starts cooking. Turning off leaves IsCooking and the timer
            // as they are.
            Cooking();

        }
    }

    public void Cooking()
    {
        if (Coffee || Water || Grape || Sprite || Lemonade)
        {
            // A timer above zero means a run is already in progress, so switching on again does
            // not restart it.
            if (FilledWaterTimer <= 0)
            {
                FilledWaterTimer = 15;
                IsCooking = true;
            }
        }
           
    }

    void Update () 
    {

        if (IsCooking)
        {
            FilledWaterTimer -= Time.deltaTime;

            // The "00" format rounds to whole seconds, so 14.6 seconds left shows as 15.
            TimeFill.text = FilledWaterTimer.ToString("00");
        }
        else
        {
            TimeFill.text = string.Empty;
        }
        
        // Finishing needs a cup in OldObject. The cup is destroyed, the drinks spawn, the state
        // clears, then the machine is switched off.
        if (IsCooking && OldObject != null)
        {
            if (Coffee || Water || Grape || Sprite || Lemonade)
            {
                if (FilledWaterTimer <= 0)
                {
                    Destroy(OldObject);
                    // Each flag is checked on its own, so two set flags spawn two drinks, each at
                    // its prefab's own position.
                    if (Coffee)
                    {
                        Instantiate(CoffeeFull);
                    }

                    if (Water)
                    {
                        Instantiate(WaterFull);
                    }

                    if (Grape)
                    {
                        Instantiate(GrapeFull);
                    }

                    if (Sprite)
                    {
                        Instantiate(SpriteFull);
                    }

                    if (Lemonade)
                    {
                        Instantiate(LemonadeFull);
                    }
                    IsCooking = false;

                    OldObject = null;

                    // OnOff is true if the machine is still on, so Switcher takes its off branch
                    // and does not call Cooking again.
                    if (OnOff)
                    {
                        Switcher();
                    }
                }
            }
        }

	}
}
