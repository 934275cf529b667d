/*
 * Forwards URL-open requests to subscribers, passing the URL as the event sender.
 */
using System;

public static class WP8Statics
{
    public static event EventHandler OpenUrlHandle;

    public static void FireOpenUrl(string url)
    {
        if (OpenUrlHandle != null)
        {
            OpenUrlHandle(url, null);
        }
    }
}
