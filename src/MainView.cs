/*
 * Main menu screen. GetView builds the element tree once and caches it in view: a background, and
 * a start button that switches the menu to the stage list. Only when the Prefabs/ChinaVersion
 * resource is absent does it also add a fixed social page button and a link button showing the
 * banner texture. Every click handler plays this component's audio source.
 */
using UnityEngine;

public class MainView : View
{
	string URL_Link = "https://play.google.com/store/apps/details?id=com.example.skyracing";

	public MainView()
	{
	}

	//--------------------------------------------------------------------------
	private void Start()
	{
	}

	//--------------------------------------------------------------------------
	public override DFElement GetView()
	{
		// The tree is rebuilt only after View.Remove clears view, which SRMainGUI does on each
		// state change.
		if ( view == null )
		{
			view = new DFElement( DFGUI.LayOut.Center, DFGUI.ToAbsolute( new Rect( 0, 0, Screen.width, Screen.height ) ), string.Empty );
			
			view.Add( new DFElement( DFGUI.LayOut.Center, new Rect( 0, 0, 1424, 800 ), "SkyRacing-main/background_main-001" ) );
			
			DFImage start = new DFImage( DFGUI.LayOut.CenterTop, new Rect( 10, 521, 127, 157 ), "SkyRacing-main/bttn_start-01", new DFElement.delClicked( ClickedStartButton ) );
			view.Add( start );

			if ( null == Resources.Load( "Prefabs/ChinaVersion" ) )
			{
				view.Add( new DFImage( DFGUI.LayOut.Center, new Rect( -529, 197, 85, 86 ), "SkyRacing-main/bttn_facebook-01", new DFElement.delClicked( ClickedFacebookButton ) ) );
				view.Add( new DFImage( DFGUI.LayOut.Center, new Rect( -318, 195, 263, 88 ), SR.Updater.GetBannerTexture(), new DFElement.delClicked( ClickedRP3DLink ) ) );
			}
		}

		return view;
	}
	
	//--------------------------------------------------------------------------
	void ClickedStartButton( DFElement e )
	{
		Debug.Log( "ClickedStartButton" );

		SRMainGUI srGUI = GetComponent<SRMainGUI>();
		// The start button leads to the stage list, not the track list.
		if ( srGUI != null )
			srGUI.ChangeState( SRMainGUI.State.Stage );
		audio.Play();
	}

	//--------------------------------------------------------------------------
	void ClickedFacebookButton( DFElement e )
	{
		Debug.Log( "ClickedFacebookButton" );
		Application.OpenURL( "http://www.facebook.com/example-studio-page" );
		audio.Play();
	}

	//--------------------------------------------------------------------------
	void ClickedRP3DLink( DFElement e )
	{
		// The target is read at click time from SR.Config under section LinkButton, key link.
		Application.OpenURL( SR.Config.GetValue( "LinkButton" , "link" ) );
		audio.Play();
	}
}
