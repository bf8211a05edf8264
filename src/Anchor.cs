/*
 * Tracks what sits on a plate trigger and moves entering objects to layer 8, except the two fried
 * clones matched by name.
 */
using UnityEngine;

public class Anchor : MonoBehaviour 
{
    public GameObject button;
    public GameObject OnPlate;

    void Start () 
    {
	}

    public void OnTriggerStay(Collider Col)
    {
        OnPlate = Col.gameObject;
    }

    public void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.name == "BreadFried(Clone)" || Col.gameObject.name == "CutletFried(Clone)")
        {
            
        }
        else
        {
            Col.gameObject.layer = 8;
        }
   
    }

    public void OnTriggerExit(Collider Col)
    {
        // Any exit clears OnPlate, even while another collider is still inside.
        OnPlate = null;
    }
    void Update () 
    {
        

	}


}
