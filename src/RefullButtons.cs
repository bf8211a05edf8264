using UnityEngine;

/// <summary>
/// The glass stand: each use puts a new empty glass at the prefab's place.
/// </summary>
public class RefullButtons : MonoBehaviour
{
    public GameObject EmptyGlass;

    public void Refull()
    {
        Instantiate(EmptyGlass);
    }
}
