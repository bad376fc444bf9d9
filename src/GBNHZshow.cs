using UnityEngine;

//Shows an interstitial ad
public class GBNHZshow : MonoBehaviour
{
    public void Show()
    {
        ChartboostSDK.AdNetwork.ShowInterstitial("Default");
    }
}
