using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad and calls onFinished only when it was watched to the end.
/// </summary>
public static class UnityAdsHelper
{
    public static System.Action onFinished;

    public static void ShowAd(string placement)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placement, options);
    }

    static void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && onFinished != null)
        {
            onFinished();
        }
    }
}
