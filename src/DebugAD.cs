/*
 * Debug page titled "AD". Each Draw, run inside an immediate-mode GUI pass, draws buttons that
 * call the ad manager singleton to show an interstitial or a reward video, or to remove ads. It
 * then prints the current ad-removed flag.
 */
using Velletec;
using UnityEngine;
public class DebugAD : IDebugPage
{
    public string Title
    {
        get { return "AD"; }
    }


    public void Draw()
    {
        if (GUILayout.Button("ShowMediationTestSuite"))
        {
            ShowMediationTestSuite();
        }

        if (GUILayout.Button("ShowIntersititial"))
        {
            Lei31AdManager.Instance.ShowInterstitial();
        }

        if (GUILayout.Button("ShowSaveRewardVideo"))
        {
            Lei31AdManager.Instance.ShowSaveRewardVideo();
        }

        if (GUILayout.Button("ShowGetCoinRewardVideo"))
        {
            Lei31AdManager.Instance.ShowGetCoinRewardVideo();
        }

        if (GUILayout.Button("Remove ad"))
        {
            Lei31AdManager.Instance.RemoveControl.RemoveAd();
        }

        // The flag is read on every Draw, so the label updates right after Remove ad is pressed.
        GUILayout.Label(" ad removed:" + Lei31AdManager.Instance.RemoveControl.IsAdRemoved);
    }

    private void ShowMediationTestSuite()
    {
        string appID = Velletec.AdConfig.Instance.GetConfig().AppID;
    }
}
