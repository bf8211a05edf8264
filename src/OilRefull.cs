using UnityEngine;

/// <summary>
/// The oil can: fills the fryer back to its two OilLevel marks.
/// </summary>
public class OilRefull : MonoBehaviour
{
    public FryerCrudes Fryer;

    public void RefullOil()
    {
        Fryer.oil = 2;
    }
}
