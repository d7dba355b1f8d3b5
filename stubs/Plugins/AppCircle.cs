// Stand-in for the ad service's offer wall (Flurry AppCircle, scene AppCircleMenu): there are no offers on this machine,
// so it says so once, gives no coins and goes back to the coin shop.
using UnityEngine;

public class AppCircleMenu : MonoBehaviour
{
    public void Start()
    {
        PlayerLoop.Log("AppCircle: no offers are available on this machine");
        Application.LoadLevel("CoinMenu");
    }
}
