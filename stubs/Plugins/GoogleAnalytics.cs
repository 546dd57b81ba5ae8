/*
 * Stand-in for the Google Analytics plug-in: nothing is sent; each screen name is printed.
 */
using UnityEngine;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title)
    {
        Debug.Log("LogScreen " + title);
    }
}
