/*
 * Drives one customer through a visit: walking toward Point, stopping when StopHammerTime is
 * called, waiting on a six-minute order countdown shown with digit objects, then heading for the
 * exit after WalkOverBitch. Walking and Leave select the phase, and the countdown runs only while
 * both are false. walk restarts the cycle from StartPoint with a random texture and one random
 * Greben object shown.
 */
using UnityEngine;

public class CharControll : MonoBehaviour {
    public bool Walking;
    public bool Leave;
	public GameObject[] Greben;
	public GameObject ActiveChar;
    public Animator Anim;
    public Transform Point;//точка
    public Transform Player;
    public Transform StartPoint;
	public Transform NalevoVykhodMolodoyChelovek;
	public ForGamburger FG;
	public Material ActiveCharMat;
	public Texture[] CharTex;
	public float GamburgerTimer;
    public GameObject[] NumbersMinutes;
    public GameObject[] NumbersSecond;
    public GameObject[] NumbersSecondTen;
	public ReturnCostumer RC;
    public int Minutes;
    public int Second;
    public int SecondTen;
    public int SecondTenTen;
    private int Rand;
	// Use this for initialization
	void Start () {
			
        walk();
    }
   
    public void walk()
    {
		Leave = false;
		ActiveChar.transform.position = StartPoint.position;
		ActiveCharMat.mainTexture = CharTex[Random.Range (0,CharTex.Length)];
		for (int i = 0; i < Greben.Length; i++) {
			Greben [i].SetActive (false);
		}
		Greben [Random.Range(0,Greben.Length)].SetActive (true);
        Walking = true;
    }
	public void WalkOverBitch ()
	{
		// This also halts the countdown, and Update then steers the model toward the exit.
		Leave = true;
	}
    public void StopHammerTime()//остановка перса в кабаке
    {
		Leave = false;
        Walking = false;
        ActiveChar.transform.LookAt(Player);
        Anim.Play("Idle");
		FG.Generate ();
        // 360 seconds gives Minutes 6, so NumbersMinutes needs at least seven entries.
        GamburgerTimer = 360;
        Minutes = (int) GamburgerTimer / 60;
    }
    // Update is called once per frame
    void Update () {
		if (!Walking&&!Leave)
        {
			GamburgerTimer -= Time.deltaTime;
            NumbersMinutes[Minutes].SetActive(true);
            // Example: a timer of 125.4 casts to 125, so Minutes is 2; FloatSecond is about 5.4,
            // giving Second 5, SecondTen 0 and SecondTenTen 5.
            Minutes = (int)GamburgerTimer / 60;
            float FloatSecond = ((GamburgerTimer / 60) - Minutes) * 60;
            Second = (int) FloatSecond;
            SecondTen = Second / 10;
            SecondTenTen = Second - SecondTen * 10;
            NumbersSecond[SecondTenTen].SetActive(true);
            NumbersSecondTen[SecondTen].SetActive(true);
            // Values 0 to 999 give a 4 in 1000 chance per frame of the random animation and 1 in
            // 1000 of the dance.
            Rand= Random.Range(0, 1000);
            if (Rand== 450 || Rand==20 || Rand == 950 || Rand == 520)
            {
                Anim.SetBool("RandomAnim", true);
                Anim.SetBool("SexyDance", false);
            }
            if (Rand == 10)
            {
                Anim.SetBool("RandomAnim", false);
                Anim.SetBool("SexyDance", true);
            }
			if (GamburgerTimer <= 0)
			{
				RC.ReturnToCostumer ();
				RC.FinalOrder.SetActive (true);
			}
        }
		if (Walking)
		{
            ActiveChar.transform.LookAt(Point); 
            // Moves 0.015 units per rendered frame, not scaled by Time.deltaTime.
            ActiveChar.transform.Translate(0, 0, 0.015f,Space.Self);
			Anim.Play ("Walking");
		}
		if (Leave)
		{
			ActiveChar.transform.LookAt(NalevoVykhodMolodoyChelovek); 
			ActiveChar.transform.Translate(0, 0, 0.015f,Space.Self);
			Anim.Play ("Walking");
		}
	}
    public void FixedUpdate()
    {
        for (int i = 0; i < NumbersMinutes.Length; i++)
        {
            NumbersMinutes[i].SetActive(false);
        }
        for (int i = 0; i < NumbersSecond.Length; i++)
        {
            NumbersSecond[i].SetActive(false);
        }
        for (int i = 0; i < NumbersSecondTen.Length; i++)
        {
            NumbersSecondTen[i].SetActive(false);
        }
    }
}
