/*
 * Startup download sequence run as a coroutine. StartUpdate waits for the Config component's
 * Download, reads the LinkButton url and waits for the banner image at that address. It then calls
 * the given callback, which SRMainGUI uses to show its first view.
 */
using UnityEngine;
using System.Collections;

public class Updater : MonoBehaviour
{
	public Texture	txBanner;

	//------------------------------------------------------------------------------
	public Texture GetBannerTexture()
	{
		return txBanner;
	}

	//------------------------------------------------------------------------------
	public delegate void delegateFinishedUpdate();

	//------------------------------------------------------------------------------
	public IEnumerator StartUpdate( delegateFinishedUpdate function = null )
	{
		// This needs a Config component on the same object as this Updater.
		Config config = GetComponent<Config>();
		yield return StartCoroutine( config.Download() );

		string url = config.GetValue( "LinkButton" , "url" );
		yield return StartCoroutine( DownloadBanner( url ) );

		string id = SR.Config.GetValue( "AdMob" , "id" );
		string strMode = SR.Config.GetValue( "AdMob" , "mode" );

		if ( function != null )
		{
			function();
		}
	}

	//------------------------------------------------------------------------------
	private IEnumerator DownloadBanner( string url )
	{
		WWW www = new WWW( url );
		yield return www;
		print( "DownloadBanner : www.error = " + www.error );
		// On error the texture field is left as it was, so GetBannerTexture returns the one set in
		// the Inspector or by an earlier download.
		if ( www.error != null)
		{

		}
		else
		{
			txBanner = www.texture;
		}
	}

	//------------------------------------------------------------------------------
	private void Start()
	{
	}
	
	//------------------------------------------------------------------------------
	private void Update()
	{
	}
}
