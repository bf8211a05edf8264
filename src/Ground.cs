/*
 * Marks stuff that hits the floor as waste. Stuff-tagged objects are renamed Trash, or TrashGlass
 * if they were empty glasses, detached from any parent and moved to layer 9, where GeneralTrigger
 * highlights them and limits where they can be released.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ground : MonoBehaviour {
    public Text Debazhim;
    // Use this for initialization
    void Start () {
		
	}
    public void OnCollisionEnter(Collision Coll)
    {       
        if (Coll.gameObject.CompareTag("Stuff"))
        {
			Debug.Log (Coll.gameObject.name);
            if (Coll.gameObject.name != "EmptyGlass" && Coll.gameObject.name != "EmptyGlass(Clone)")
			{
				Coll.gameObject.name = "Trash";
				Coll.gameObject.transform.parent = null;
				Coll.gameObject.layer = 9;
            }
			else if (Coll.gameObject.name == "EmptyGlass" || Coll.gameObject.name == "EmptyGlass(Clone)") 
			{
				Coll.gameObject.name = "TrashGlass";
				Coll.gameObject.transform.parent = null;
				Coll.gameObject.layer = 9;
			}
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
