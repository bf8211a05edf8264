using UnityEngine;

/// <summary>
/// Stops the customer when an object named exactly "Costumer" reaches the counter trigger.
/// </summary>
public class HammerTime : MonoBehaviour {
	public CharControll CC;
	// Use this for initialization
	void Start () {
	
	}
	public void OnTriggerEnter (Collider other) {
		if (other.name == "Costumer")
		{
			CC.StopHammerTime ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
