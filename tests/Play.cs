/*
 * What the tests share: a fresh start of the game in the engine stand-in, with a data folder of
 * its own and the player's own level builders, and the player's commands to drive it.
 */
using System;
using System.IO;
using UnityEngine;

static class Play
{
    public static string dataPath;

    // Empties the world and gives PlayerPrefs a new folder, holding Config.txt (unless null) and
    // a banner, where the menu's Config looks; the level loads at the first frame.
    public static void Start(string level, string config = "[LinkButton]\nurl={0}banner.png\nlink=http://example.com/link\n")
    {
        Engine.Reset();
        dataPath = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = dataPath;
        if (config != null)
            File.WriteAllText(Path.Combine(dataPath, "Config.txt"), string.Format(config, Url("")));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources/SkyRacing-main/LoadingBG.png"), Path.Combine(dataPath, "banner.png"));
        SR.createdMain = false;
        SR.currentStage = 0;
        SR.currentTrack = 1;
        SR.maxTrack = 1;
        Levels.configUrl = Url("");
        Levels.Register();
        Application.LoadLevelAsync(level);
    }

    public static string Url(string file)
    {
        return new Uri(dataPath).AbsoluteUri + "/" + file;
    }

    // Runs the player's commands and returns what the game printed meanwhile.
    public static string Do(params string[] commands)
    {
        return Output(() => Array.ForEach(commands, Player.Command));
    }

    public static string Output(Action run)
    {
        StringWriter output = new StringWriter();
        TextWriter standard = Console.Out;
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(standard);
        }
        return output.ToString();
    }

    public static bool Shows(string name)
    {
        return Engine.drawList.Exists(d => d.name == name);
    }

    public static int Count(string name)
    {
        return Engine.drawList.FindAll(d => d.name == name).Count;
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
