using UnityEngine;

/// <summary>
/// A whole item on the cutting board: each cut puts a copy of its sliced prefab at the item, which stays.
/// </summary>
public class Slised : MonoBehaviour
{
    public GameObject SlisedPrefab;

    public void SlisedKnife()
    {
        Instantiate(SlisedPrefab, transform.position, transform.rotation);
    }
}
