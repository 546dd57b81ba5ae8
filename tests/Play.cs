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

    // Empties the world, gives PlayerPrefs a new folder with a Config.txt in it, loads the level.
    public static void Start(string level, string config = "[LinkButton]\nurl={0}/banner.png\nlink=http://example.com/link\n")
    {
        Engine.Reset();
        dataPath = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = dataPath;
        File.WriteAllText(Path.Combine(dataPath, "Config.txt"), string.Format(config, Url("")));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources/SkyRacing-main/LoadingBG.png"), Path.Combine(dataPath, "banner.png"));
        SR.createdMain = false;
        SR.currentStage = 0;
        SR.currentTrack = 1;
        SR.maxTrack = 1;
        Levels.configUrl = Url("/");
        Levels.Register();
        Application.LoadLevelAsync(level);
        Engine.Frame();
    }

    public static string Url(string file)
    {
        return new Uri(dataPath).AbsoluteUri + file;
    }

    // Runs the player's commands and returns what the game printed meanwhile.
    public static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter standard = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Player.Command(command);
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

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
