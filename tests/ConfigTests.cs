/*
 * Checks how the Config component reads its text file. Download writes the text as Config.txt in a
 * new temporary folder, gives the component that folder as a file URL, starts its download
 * coroutine and runs one engine frame. Parallel tests are off because every test shares the static
 * Engine.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConfigTests
{
    static Config Download(string text)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, "Config.txt"), text);
        Config config = new GameObject("UpdateManager").AddComponent<Config>();
        config.url = new System.Uri(dir).AbsoluteUri + "/";
        config.StartCoroutine(config.Download());
        Engine.Frame();
        return config;
    }

    [Fact]
    public void ParsesSectionsCommentsAndBlankLines()
    {
        Config config = Download("top=1\r\n[A]\r\n# note\r\n\r\nkey=v=w\r\nbare\r\n[B]\nkey = x\n");

        Assert.True(config.Downloaded);
        Assert.Equal("1", config.GetValue("ROOT", "top"));
        Assert.Equal("v=w", config.GetValue("A", "key"));
        Assert.Null(config.GetValue("A", "bare"));
        Assert.Null(config.GetValue("A", "# note"));
        // Spaces are kept: "key = x" gives the key "key " with the value " x".
        Assert.Equal(" x", config.GetValue("B", "key "));
        Assert.Null(config.GetValue("B", "key"));
    }

    [Fact]
    public void RepeatedKeyLeavesItNotDownloaded()
    {
        Assert.False(Download("[A]\nkey=1\nkey=2\n").Downloaded);
    }
}
