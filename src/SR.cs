/*
 * Holds shared stage and track values and gives lazy, cached access to the Config and Updater
 * components on the UpdateManager object and to AdMobManager on the AdMobPlugin object.
 */
using UnityEngine;


public class SR {
    public static int MaxStage = 2;
    public static int currentStage = 0;

    public static int currentTrack = 1;
    public static int maxTrack = 1;

    public static bool createdMain;

    private static Config config;
    public static Config Config {
        get {
            if(config == null) {
                GameObject obj = GameObject.Find("UpdateManager");

                // When the object is missing, null is returned and nothing is cached, so the
                // search runs again on the next access.
                if(obj == null) return null;

                // The component is cached after the first successful find; Updater looks up the
                // same object separately.
                config = obj.GetComponent<Config>();
            }

            return config;
        }
    }

    private static Updater updater;
    public static Updater Updater {
        get {
            if(updater == null) {
                GameObject obj = GameObject.Find("UpdateManager");

                if(obj == null) return null;

                updater = obj.GetComponent<Updater>();
            }

            return updater;
        }
    }

    private static AdMobManager admobManager;
    public static AdMobManager AdMobManager {
        get {
            if(admobManager == null) {
                GameObject obj = GameObject.Find("AdMobPlugin");

                if(obj == null) return null;

                admobManager = obj.GetComponent<AdMobManager>();
            }

            return admobManager;
        }
    }
}
