using UnityEngine;

/// <summary>
/// The highlight stays on only while GlowOn is called again after every physics step.
/// </summary>
public class Glow : MonoBehaviour {
    public GameObject GlowG;
	// Use this for initialization
	void Start () {
	
	}
    public void GlowOn()
    {
        GlowG.SetActive(true);
    }
    void FixedUpdate()
    {
        GlowG.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
