using UnityEngine;

/// <summary>
/// Sends the customer round again, as a new random customer, when they reach the exit trigger.
/// </summary>
public class LeaveTrigger : MonoBehaviour {
	public CharControll CC;
	// Use this for initialization
	void Start () {
	
	}

	public void OnTriggerEnter (Collider other) {
		Debug.Log (other);
		if (other.name == "Costumer")
		{
			CC.walk ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
