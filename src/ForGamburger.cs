/*
 * Builds each order and scores the player's burger against it. Generate fills a seven-slot
 * Inridients array, shows sample prefabs for the middle slots and a random drink, and resets
 * YourHamburger, which GeneralTrigger fills as layers are stacked. ReturnCostumers compares the
 * arrays, pays money, sets the order message and nulls both arrays, so Generate must run before
 * the next scoring.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ForGamburger : MonoBehaviour {
	public Ingr[] Inridients;
	public Ingr[] YourHamburger;
	public int BurgerPoints;
	public List<int> Randompoints;
	public Text Points;
	public Text OrderOver;
	public GameObject[] InridientsG;
	public List<GameObject> randomBurger;
	public GameObject[] InstSample;
	public GameObject GamburgerSample;
	public GameObject[] Lemonade;
	public GameObject[] ForDel;
	public Money M;
	public GameManager GM;
	public int BurgerMake;
	public Ingr GetTop (){
		return Inridients [Inridients.Length - 1];
	}
	public Ingr GetDown (){
		return Inridients [0];
	}
	void Start () {
	
	}
	public void Generate (){
		BurgerPoints = 0;
		GamburgerSample.SetActive (true);
		Inridients = null;
		Inridients = new Ingr[7];
		// Random.Range(2,7) returns 2 to 6, so slots 1, 3, 4 and 5 get the enum values with those
		// numbers; slots 0, 2 and 6 are fixed below.
		Inridients[1] = (Ingr)Random.Range (2,7);
		Debug.Log (Inridients[1]);
		Inridients[1] = (Ingr)Random.Range (2,7);
		Inridients[3] = (Ingr)Random.Range (2,7);
		Inridients[4] = (Ingr)Random.Range (2,7);
		Inridients[5] = (Ingr)Random.Range (2,7);
		Inridients[2] = Ingr.Meat;
		Inridients[0] = Ingr.BulkaDno;
		Inridients[6] = Ingr.BulkaTopchik;
		// InridientsG is indexed by the enum's numeric value; randomBurger is expected to be empty
		// here, which ReturnCostumers ensures by clearing it.
		randomBurger.Add (InridientsG[(int)Inridients[1]]);
		randomBurger.Add (InridientsG[(int)Inridients[2]]);
		randomBurger.Add (InridientsG[(int)Inridients[3]]);
		randomBurger.Add (InridientsG[(int)Inridients[4]]);
		randomBurger.Add (InridientsG[(int)Inridients[5]]);
		ForDel [0] = Instantiate(randomBurger [0],InstSample [4].transform.position, InstSample [0].transform.rotation);
		ForDel[1] = Instantiate(randomBurger [1],InstSample [3].transform.position, InstSample [0].transform.rotation);
		ForDel[2] = Instantiate(randomBurger [2], InstSample [2].transform.position, InstSample [0].transform.rotation);
		ForDel[3] = Instantiate(randomBurger [3],InstSample [1].transform.position, InstSample [0].transform.rotation);
		ForDel[4] = Instantiate(randomBurger [4], InstSample [0].transform.position, InstSample [0].transform.rotation);
		Lemonade [Random.Range (0,4)].SetActive (true);
		YourHamburger = null;
		YourHamburger = new Ingr[7];
	}
	public void ReturnCostumers () {
		// Each of the seven slots adds 1 on a match and subtracts 1 otherwise, on top of points
		// GeneralTrigger adds for drinks and fries; for example, 5 matches, 2 misses and one drink
		// give 4, paying 40 and counting as completed.
		for (int i = 0; i < Inridients.Length; i++){
			if (Inridients[i] == YourHamburger[i]) 
			{
				BurgerPoints += 1;
			}
			else
			{
				BurgerPoints += -1; 
			}
		}
		GamburgerSample.SetActive (false);
		for (int i= 0; i< ForDel.Length; i++) {
			Destroy (ForDel [i]);
		}
		M.YourMoney += BurgerPoints * 10;
		if (BurgerPoints <= 2)
		{
		M.AngryCustumers++;
			GM.SoundPlay ("No");
			OrderOver.text = "Order Failed "+ BurgerPoints * 10;

		}
		else 
		{
			GM.SoundPlay ("Ok");
			OrderOver.text = "Order Completed! + "+ BurgerPoints * 10;
			BurgerMake++;
		}
		BurgerPoints = 0;
		Inridients = null;
		YourHamburger = null;
		randomBurger.Clear ();
	}
	void Update()
	{
		Points.text = BurgerMake.ToString ();
	}
}
