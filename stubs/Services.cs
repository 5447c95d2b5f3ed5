// Stand-ins for the ad mediator and the analytics service: they count what the game asks of them
// and print it through Debug.Log; nothing is shown or sent.
using UnityEngine;

public static class AdMediator
{
    public static int shown;

    public static void showInterstitial()
    {
        shown++;
        Debug.Log("Interstitial shown");
    }
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new();
    public int hits;

    public void LogEvent(string category, string action)
    {
        hits++;
        Debug.Log("Analytics event: " + category + " / " + action);
    }

    public void LogScreen(string title)
    {
        hits++;
        Debug.Log("Analytics screen: " + title);
    }
}
