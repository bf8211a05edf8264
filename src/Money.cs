/*
 * Two shared counters, set by order scoring: money and angry customers.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public int YourMoney;
    public int AngryCustumers;
}
