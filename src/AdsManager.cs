using UnityEngine.Advertisements;

/// <summary>
/// Shows the game's ads through Unity Ads. It makes its one instance itself.
/// </summary>
public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowUnityAdmob()
    {
        Advertisement.Show();
    }
}
