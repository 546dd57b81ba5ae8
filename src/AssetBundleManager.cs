using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleManager : MonoBehaviour
{

	private WWW download;
	private bool isDownloading = false;
	
	AssetBundle bundle;

	public string url = "http://bundles.example/RP3D/SkyRacing/";
	public delegate void delegateDownLoaded(string error);
	delegateDownLoaded function;

	private static string LoadedAssetBundleName = string.Empty;

	void Start ()
	{
	}

		
	void Update ()
	{

	}

	/// <summary>
	/// Returns -1 when nothing is downloading, so callers can tell an idle manager from one at 0%
	/// progress.
	/// </summary>
	public float GetDownloadRatio ()
	{
		if( isDownloading)
			return download.progress;
		else
			return -1.0f;
	}

	public void Delete (string name)
	{
		string path = GetDataPath() + "/" + name + ".unity3d";
		File.Delete (path);
	}
	
	/// <summary>
	/// Unlike Delete, no ".unity3d" is added here, so the caller passes the full file name.
	/// </summary>
	public bool ExistFile (string name)
	{
		string path = GetDataPath() + "/" + name ;
		return File.Exists (path);
	}

	public IEnumerator LoadAssetBundle (string sceneName, delegateDownLoaded function)
	{
		print ("LoadAssetBundle : sceneName = " + sceneName);
		print ("LoadAssetBundle : LoadedAssetBundleName = " + LoadedAssetBundleName );
		// If this name was the last one loaded successfully, nothing is read and the callback gets
		// null.
		if (LoadedAssetBundleName.CompareTo (sceneName) != 0) {
			string filename = sceneName + ".unity3d";
			string url = "file://" + GetDataPath() + "/" + filename;
			// This local shadows the download field, so GetDownloadRatio does not report this
			// load's progress.
			WWW download = new WWW (url);
			yield return download;
			// LoadedAssetBundleName stays unchanged on error, so a later call with the same name
			// tries again.
			if (download.error != null) {
							
				Debug.LogError (download.error);
				function (download.error);
				yield break;
			
			}
			print ("LoadAssetBundle : url " + url);
			bundle = download.assetBundle;
			Debug.Log ("LoadAssetBundle bundle: " + bundle);
					
			LoadedAssetBundleName = sceneName;
			print ("LoadAssetBundle : sceneName " + sceneName);
		
			function (download.error);
		} else {
			function (null);
		}
	}
	
	public IEnumerator DownloadScenes (string sceneName, delegateDownLoaded function)
	{
		// A second call made during a download ends here without calling its callback.
		if (isDownloading) {
			print ("DownloadScenes : isDownloading...");
			yield break;
		}
		
		string filename = sceneName + ".unity3d";
		
		download = new WWW (url + filename);
		print ("DownloadScenes(" + url + filename + ")");
		isDownloading = true;
		yield return download;
		isDownloading = false;
		
		// Save them locally
		if (download.error == null) {
			SaveAssetBundle (download.bytes, filename);
		}
		
		// Runs on both success and failure; nothing is saved when error is set.
		function (download.error);	
	}
	
	public string GetDataPath()
	{
		return Application.persistentDataPath ;
	}
	
	void SaveAssetBundle (byte[] byteData, string filename)
	{
		string path = GetDataPath() + "/";
		path += filename;
		// FileMode.Create truncates an existing file, so downloading a bundle again replaces the
		// old copy.
		FileStream file = new FileStream (path, FileMode.Create);
		file.Seek (0, SeekOrigin.Begin);
		file.Write (byteData, 0, byteData.Length);
		file.Close ();
	}
}
