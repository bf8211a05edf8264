/*
 * Handles the player's hands through a ray cast from the screen centre. Update keeps objectHit on
 * the nearest target within 2 units, lights layer-9 targets, hides the knife after its animation
 * and moves a carried object to ForStuff. StuffOn picks up, presses or refills what is aimed at.
 * StuffOff drops or places the carried StuffG according to its name and the target's name, feeding
 * the grills, fryer, drink machine and burger stack. Knife slices. Nesu marks carrying, bulochka
 * tracks the next burger slot in FG.YourHamburger, and ForYourGamburger groups the pieces of the
 * current order.
 */
using UnityEngine;

public class GeneralTrigger: MonoBehaviour {
    public Camera cam;
    public RaycastHit Hit;
    public Ray ray;
    public Transform objectHit;
	public Animation clip;
    private int x;
    private int y;
    public GameObject KnifeG;
	public GameObject ForStuff;
	public GameObject StuffG;
    public GameObject ForOldObject;
    public float KnifeAnimLength;
    public bool Nesu;
    private float KnifeOffTimer;
	public ForGamburger FG;
	public GameObject OnButton;
	public GameObject OffButton;
	public GameObject ForYourGamburgerInst;
	public GameObject ForYourGamburger;
	public GameObject GetInToTheTrash;
	public GameObject GetInToTheShower;
	public GameManager GM;
	public int bulochka;
	// Use this for initialization
	void Start () {

	}
    // Update is called once per frame
    void Update () {
            x = Screen.width / 2;
            y = Screen.height / 2;
            ray = cam.ScreenPointToRay(new Vector3(x, y));
            if (Physics.Raycast(ray.origin, ray.direction, out Hit, 2))
            {
				// A hit on layer 8 leaves objectHit as it was; glasses set down at the soda anchor
				// are moved to layer 8 in StuffOff, so aiming at them does not retarget.
				if (Hit.transform.gameObject.layer != 8) {
				objectHit = Hit.transform;

				// Layer-9 objects must carry Glow; Glow turns its highlight off in FixedUpdate, so
				// it stays on only while the ray keeps calling GlowOn. Ground moves fallen items
				// to layer 9.
				if (Hit.transform != null && objectHit.gameObject.layer == 9)
				{
					objectHit.GetComponent<Glow>().GlowOn();
				}
				Debug.DrawRay (ray.origin, ray.direction * 1f, new Color (1f, 0.922f, 0.016f, 1.5f));
			}
            }
        // KnifeOffTimer starts at KnifeAnimLength in Knife and keeps falling below zero; while it
        // is positive, pickups, button presses and new cuts are blocked.
        KnifeOffTimer -= Time.deltaTime;
        if (KnifeOffTimer <= 0)
        {
            KnifeG.SetActive(false);
        }
		if (Nesu&&StuffG.name!="PackagingFries(Clone)")
		{
            StuffG.transform.position = ForStuff.transform.position;
		}
		else if (Nesu&&StuffG.name =="PackagingFries(Clone)")
		{
			StuffG.transform.position = new Vector3(ForStuff.transform.position.x,ForStuff.transform.position.y,ForStuff.transform.position.z-0.4f);
		}
    }
    public void StuffOn()
    {	
        // objectHit keeps the last thing aimed at, so this may act on an object that is no longer
        // under the crosshair. After a drop it is null until the raycast hits something.
        if (objectHit == null)
        {
            return;
        }
        if (objectHit.gameObject.CompareTag("jingle"))
        {
            // Objects tagged jingle must carry either RefullButtons or OilRefull; the second is
            // used whenever the first is missing.
            if (objectHit.GetComponent<RefullButtons>())
            {
                objectHit.GetComponent<RefullButtons>().Refull();
            }
            else
            {
                objectHit.GetComponent<OilRefull>().RefullOil();
            }
        }
        else if (objectHit.gameObject.CompareTag("jingleRC"))
        {
            objectHit.GetComponent<ReturnCostumer>().AreYouSure(0);
        }
        // A layer fixed on the burger has lost its Rigidbody and stays there.
        else if (KnifeOffTimer <= 0 && objectHit.gameObject.CompareTag("Stuff") && !Nesu && objectHit.GetComponent<Rigidbody> () != null)
		{
			OnButton.SetActive (false);
			OffButton.SetActive (true);
			// Making the body kinematic stops physics from moving it while Update pins it to
			// ForStuff; StuffOff restores it on a plain drop.
			StuffG = objectHit.gameObject;
			StuffG.transform.position = ForStuff.transform.position;
			Nesu = true;
			StuffG.GetComponent<Rigidbody> ().isKinematic = true;
		}
		else if (KnifeOffTimer <= 0 && objectHit.gameObject.CompareTag("Button") && !Nesu) 
		{
			// Switcher runs before OldObject is set, and the object passed is the last glass set
			// at the soda anchor, if any.
			objectHit.GetComponent<ActiveButtons> ().Switcher ();
            objectHit.GetComponent<ActiveButtons>().OldObject = ForOldObject;
		}
    }
	public void StuffOff()
	{
		// Items renamed Trash by Ground can only be released over a Trash-tagged target; anywhere
		// else a hint is shown and Nesu stays true, so the item stays in hand.
		if (StuffG.name == "Trash")
		{
			if (objectHit.CompareTag("Trash")) 
			{
				Destroy (StuffG);
				OnButton.SetActive (true);
				OffButton.SetActive (false);
				Nesu = false;
				StuffG = null;
				objectHit = null;
			}
			else 
			{
				GetInToTheTrash.SetActive (true);
			}
		}
		else if (StuffG.name == "TrashGlass") 
		{
			// A dropped empty glass can only be put back by washing it at the lettuce sink, and is
			// an empty glass again.
			if (objectHit.name == "AnchorLettuce") 
			{
				GM.SoundPlay ("moyka");
				StuffG.name = "EmptyGlass";
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = objectHit.transform.rotation;
				StuffG.GetComponent<Rigidbody> ().isKinematic = true;
				OnButton.SetActive (true);
				OffButton.SetActive (false);
				Nesu = false;
				StuffG = null;
				objectHit = null;
			} 
			else 
			{
				GetInToTheShower.SetActive (true);
			}
		}
		else 
		{
			// Ordinary drop: the item falls unless a branch below places it and makes it kinematic
			// again.
			OnButton.SetActive (true);
			OffButton.SetActive (false);
			StuffG.GetComponent<Rigidbody> ().isKinematic = false;
			// Destroy takes effect at the end of the frame, so the name checks below still run on
			// this object.
			if (objectHit.CompareTag("Trash"))
			{
				Destroy (StuffG);
			}
			if (StuffG.name == "Trash")
			{
				GetInToTheTrash.SetActive (true);
			}
			else if (StuffG.name =="EmptyGlass" || StuffG.name == "EmptyGlass(Clone)" || StuffG.name == "glass of water(Clone)" || StuffG .name == "glass with Sprite(Clone)" || StuffG.name == "glass with Grape(Clone)" || StuffG.name == "glass of coffee(Clone)")
			{
				// Glasses are only placed at AnchorSoda, and ForOldObject then lets the next
				// drink-button press receive this glass. A filled glass joins the order group and
				// adds one point; an empty one only plays a sound.
				if (objectHit.name == "AnchorSoda") 
				{	
					StuffG.layer = 8;
					if (StuffG.name == "EmptyGlass" || StuffG.name == "EmptyGlass(Clone)") 
					{
						GM.SoundPlay ("Napitok");
					}
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = objectHit.transform.rotation;
                    ForOldObject = StuffG;
					if (StuffG.name !="EmptyGlass" && StuffG.name != "EmptyGlass(Clone)")
					{
					if (ForYourGamburger == null)
					{
						ForYourGamburger = Instantiate (ForYourGamburgerInst);
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					else 
					{
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					FG.BurgerPoints += 1;
					}
				}
			}
			else if (StuffG.name =="Cutlet")
			{
				if (objectHit.name == "AnchorCutlet") 
				{
					GM.SoundPlay ("Zharka");
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = objectHit.transform.rotation;
					StuffG.GetComponent<Rigidbody> ().isKinematic = true;
					// Switcher toggles, so cooking starts only if the grill button was off;
					// OldObject is what CutletButton swaps for a fried cutlet at 15 seconds.
					objectHit.transform.GetComponent<Anchor> ().button.GetComponent<CutletButton> ().Switcher ();
					objectHit.transform.GetComponent<Anchor> ().button.GetComponent<CutletButton> ().OldObject = StuffG;
				}
			}
			else if (StuffG.name =="Lettuce")
			{
				if (objectHit.name == "AnchorLettuce") 
				{
					GM.SoundPlay ("moyka");
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = objectHit.transform.rotation;
					StuffG.GetComponent<Rigidbody> ().isKinematic = true;
				}
			}
			else if (StuffG.name == "Bread") 
			{
				if (objectHit.name == "AnchorBread") 
				{
					GM.SoundPlay ("Zharka");
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = Quaternion.identity;
					StuffG.GetComponent<Rigidbody> ().isKinematic = true;
					objectHit.transform.GetComponent<Anchor> ().button.GetComponent<BreadButton> ().Switcher ();
					objectHit.transform.GetComponent<Anchor> ().button.GetComponent<BreadButton> ().OldObject = StuffG;
				} 
			}
			else if (StuffG.name == "fries crude") 
			{
				// The fryer needs oil above zero; OnPlate is set before FryingGo so the fryer
				// destroys this object when frying ends.
				if (objectHit.name == "fryer" && objectHit.GetComponent<FryerCrudes> ().oil > 0) 
				{
					GM.SoundPlay ("Fritur");
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = Quaternion.identity;
					StuffG.GetComponent<Rigidbody> ().isKinematic = true;
					objectHit.GetComponent<FryerCrudes> ().OnPlate = StuffG;
					objectHit.GetComponent<FryerCrudes> ().FryingGo ();
				}
			}
			else if (StuffG.name == "PackagingFries(Clone)" || StuffG.name == "PackagingFries")
			{
				if (objectHit.name == "AnchorFries") 
				{
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = Quaternion.Euler(0,0,90);
					StuffG.GetComponent<Rigidbody> ().isKinematic = true;
					// Like a filled drink, the fries packaging joins the order group, created here
					// if no earlier item made it, and adds one point.
					if (ForYourGamburger == null)
					{
						ForYourGamburger = Instantiate (ForYourGamburgerInst);
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					else 
					{	
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					FG.BurgerPoints += 1;
				}
			}
			else if (StuffG.name == "CutletFried(Clone)"|| StuffG.name == "sliced cheese"||StuffG.name =="onion sliced"||StuffG.name=="LettuceClean(Clone)"||StuffG.name=="BreadFried(Clone)"||StuffG.name=="tomato sliced")
			{
				if (objectHit.name == "AnchorGamburger") 
				{
					// bulochka is the next YourHamburger slot: 0 takes only a fried bun as the
					// bottom, 1 to 5 take the middle layers, and 6 takes only the top bun. Items
					// that fit no case here just fall.
					if (bulochka == 0) 
					{
						if (StuffG.name=="BreadFried(Clone)")
						{
						FG.YourHamburger[0] = Ingr.BulkaDno;
							StuffG.transform.position = objectHit.transform.position;
							StuffG.transform.rotation = Quaternion.Euler(90,0,0);
							Destroy (StuffG.GetComponent<Rigidbody> ());
							bulochka++;
							// A new order group is created for each bottom bun, replacing any
							// group a drink or fries made earlier.
							ForYourGamburger = Instantiate (ForYourGamburgerInst);
							StuffG.transform.parent = ForYourGamburger.transform;
						}
					} 
					else if (bulochka >= 1 && bulochka <= 5) 
					{
						// Each layer is raised by bulochka times a step, 0.01 for meat and 0.005
						// for others; for example, cheese as the third layer sits 0.015 above the
						// anchor. A fried bun here sets no slot but still advances the counter.
						StuffG.transform.position = objectHit.transform.position;
						StuffG.transform.rotation = Quaternion.identity;
						Destroy (StuffG.GetComponent<Rigidbody>());
						if (StuffG.name == "CutletFried(Clone)")
						{
							FG.YourHamburger[bulochka] = Ingr.Meat;
							StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.01f, 0);
							StuffG.transform.parent = ForYourGamburger.transform;
							Destroy (StuffG.GetComponent<Rigidbody>());
						}
						if (StuffG.name == "sliced cheese")
						{
							FG.YourHamburger[bulochka] = Ingr.Cheese;							
							StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
							StuffG.transform.parent = ForYourGamburger.transform;
							Destroy (StuffG.GetComponent<Rigidbody>());
						}
						if (StuffG.name =="onion sliced")
						{
							StuffG.transform.parent= null;
							FG.YourHamburger[bulochka] = Ingr.Onion;
							StuffG.transform.rotation = Quaternion.identity;
							Destroy (StuffG.GetComponent<Rigidbody>());
							StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
							StuffG.transform.parent = ForYourGamburger.transform;
						}
						if (StuffG.name=="tomato sliced")
						{
							FG.YourHamburger[bulochka] = Ingr.Tomato;
							StuffG.transform.parent = null;
							StuffG.transform.rotation = Quaternion.Euler(90,0,0);
							Destroy (StuffG.GetComponent<Rigidbody>());
							StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, -0.03f);
							StuffG.transform.parent = ForYourGamburger.transform;
						}
						if (StuffG.name=="LettuceClean(Clone)")
						{
							FG.YourHamburger[bulochka] = Ingr.Salat;
							StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
							StuffG.transform.parent = ForYourGamburger.transform;
							Destroy (StuffG.GetComponent<Rigidbody>());
						}
						bulochka++;
					} 
					else if (bulochka == 6 && StuffG.name == "BreadFried(Clone)") {
						FG.YourHamburger [6] = Ingr.BulkaTopchik;
						StuffG.transform.position = objectHit.transform.position;
						// At slot 6 the top bun sits 0.03 above the anchor and is turned the
						// opposite way from the bottom bun; the counter returns to 0 for the next
						// burger.
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka * 0.005f, 0);
						StuffG.transform.rotation = Quaternion.Euler(270,0,0);
						Destroy (StuffG.GetComponent<Rigidbody>());
						bulochka = 0;
						StuffG.transform.parent = ForYourGamburger.transform;
					}
				}
			}
			// Every ordinary drop ends carrying, whether or not the target accepted the item.
			Nesu = false;
			StuffG = null;
			objectHit = null;
		}
	}
    public void Knife()
    {		
    	// Cutting needs a Slised-tagged target, empty hands and a finished previous cut; the timer
    	// set here makes Update hide the knife once the animation time has passed.
    	if (KnifeOffTimer <= 0 && objectHit != null && objectHit.gameObject.CompareTag("Slised") && !Nesu)
		{
			KnifeOffTimer = KnifeAnimLength;
			objectHit.GetComponent<Slised>().SlisedKnife();
			KnifeG.SetActive(true);
            clip.Play();
        }
	}
}
