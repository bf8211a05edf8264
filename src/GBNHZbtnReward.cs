using UnityEngine;

/// <summary>
/// The "watch an ad for money" button: each click makes one GBNHZshowReward request.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
    public GameObject Loading;
    public GameObject Request;

    public void Click()
    {
        Loading.SetActive(true);
        GameObject request = Instantiate(Request);
        request.GetComponent<GBNHZshowReward>().btn = gameObject;
    }

    public void EndLoading()
    {
        Loading.SetActive(false);
    }
}
