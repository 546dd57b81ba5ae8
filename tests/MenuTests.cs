using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheMainScreenWithTheDownloadedBanner()
    {
        Play.Start("menu");
        Play.Do("wait 2");

        Assert.True(Play.Shows("SkyRacing-main/background_main-001"));
        Assert.True(Play.Shows("SkyRacing-main/bttn_start-01"));
        Assert.True(Play.Shows(Play.Url("/banner.png")));
        Assert.True(Play.Shows("Ver. 1.0.8"));
    }
}
