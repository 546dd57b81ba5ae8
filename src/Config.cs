/*
 * Downloads a text settings file and parses it into a table keyed by section and key, read through
 * GetValue. Download must run as a coroutine. Downloaded turns true only after a successful fetch
 * and parse, so no values exist before then or after an error.
 */
using UnityEngine;
using System.Collections;

using System;

public class Config : MonoBehaviour {
    // DomainServer
    public string url = "http://www.config-host.example/RP3D/SR/Android/";
    
    // ConfigFile
    private string filename = "Config.txt";
    public string iniPath;

    // Download state
    public bool   downloaded;

    /// <summary>
    /// As a struct it compares by its two fields, so a pair built fresh in GetValue finds the
    /// stored entry.
    /// </summary>
    private struct SectionPair
    {
        public string Section;
        public string Key;
    }
    
    Hashtable keyPairs = new Hashtable();

    public bool Downloaded {
        get { return downloaded; }
    }

    public IEnumerator Download() {
        string path = url + filename;
        WWW download = new WWW(path);
        yield return download;

        if( download.error == null ) {
            print("DwonLoaded : " + path );
            Parsing( download.text );
            downloaded = true;
        } else {
            print("download.error : " + path + " - " +download.error);
        }
    }

    private void Parsing( string text ) {
        string section    = null;
        string COMMENT    = "#";
        string[] parts    = null;
        string[] lines    = text.Split( '\n' );

        foreach( string rawline in lines ) {
            // Trimming also drops a trailing carriage return. Text around '=' is not trimmed, so
            // "speed = 5" stores key "speed " and value " 5".
            string line = rawline.Trim();
            if (line == string.Empty) continue;
            if (line.StartsWith("[") && line.EndsWith("]"))
                section = line.Substring(1, line.Length - 2);
            else {
                if (line.StartsWith(COMMENT)) continue;
                parts = line.Split( new char[] { '=' }, 2);
                SectionPair sectionPair;
                string value = null;
                if (section == null)
                    section = "ROOT";
                sectionPair.Section = section;
                sectionPair.Key = parts[0];
                if (parts.Length > 1) {
                    value = parts[1];
                }
                // Hashtable.Add throws on a repeated section and key pair, so each must occur only
                // once.
                keyPairs.Add(sectionPair, value);

                print("parsing : [" + section + "] " + sectionPair.Key + "= " + value);
            }
        }
    }

    public string GetValue(string section, string key)
    {
    	SectionPair sectionPair;
    	sectionPair.Section = section;
	    sectionPair.Key = key;
        // Returns null for an unknown pair and for a line that had no '='.
        return (string)keyPairs[sectionPair];
    }

    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
    }
}
