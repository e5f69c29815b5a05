// Stand-in for the Google Analytics plugin: logging a screen prints its name.
using UnityEngine;

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen " + title);
    }
}
