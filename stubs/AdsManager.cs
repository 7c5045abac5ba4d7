// Stand-in for the game's ad manager, an ad service: it prints which ad is asked for.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static AdsManager Instance = new();

    void Ask([CallerMemberName] string ad = null) => Console.WriteLine("ad " + ad);
    public void QuitorBackPress() => Ask();
    public void LevelFailedAD() => Ask();
    public void LevelClearedAD() => Ask();
    public void LevelPausedAD() => Ask();
    public void ShowInterstitial() => Ask();
}
