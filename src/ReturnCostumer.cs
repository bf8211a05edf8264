using UnityEngine;

/// <summary>
/// The counter bell: hands the order in, after a confirmation, or when the order clock runs out.
/// </summary>
public class ReturnCostumer : MonoBehaviour
{
    public GameObject FinalOrder;
    public GameObject AreYouSurePanel;
    public ForGamburger FG;
    public GeneralTrigger GT;
    public CharControll CC;

    /// <summary>
    /// Scores the order; the player's order goes with the customer, who leaves.
    /// </summary>
    public void ReturnToCostumer()
    {
        FG.ReturnCostumers();
        Destroy(GT.ForYourGamburger);
        GT.bulochka = 0;
        for (int i = 0; i < FG.Lemonade.Length; i++)
        {
            FG.Lemonade[i].SetActive(false);
        }
        CC.WalkOverBitch();
    }

    /// <summary>
    /// 0 is the bell, which asks only while a customer waits at the counter; 1 is yes, 2 is no.
    /// </summary>
    public void AreYouSure(int Answer)
    {
        bool waiting = !CC.Walking && !CC.Leave;
        AreYouSurePanel.SetActive(Answer == 0 && waiting);
        if (Answer == 1 && waiting)
        {
            ReturnToCostumer();
            FinalOrder.SetActive(true);
        }
    }
}
