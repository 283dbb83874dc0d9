// Stand-in for the ad service, which cannot be reached here: it shows no ad and never finishes a
// video by itself, so onVideoFinished runs only when a test calls it.
using System;

public class AdsController
{
    static readonly AdsController _instance = new();
    public Action onVideoFinished;

    public static AdsController Instance() => _instance;

    public void TryToShowLargeBanner() => Console.WriteLine("no banner shown: no ad service here");

    public void TryToShowVideoBanner() => Console.WriteLine("no video shown: no ad service here");
}
