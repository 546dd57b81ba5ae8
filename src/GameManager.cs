/*
 * Drives a loaded race scene. Start brings up the ad banner, and Retry moves the car named
 * DorvotroCar back to the current track's start transform, resets the camera follow angle and
 * refreshes which stage objects are visible. ShowFullAd requests an interstitial and polls until
 * it can be shown. Track numbers are 1-based and index startTransform and stageObjects one below.
 */
using UnityEngine;
using System.Collections;

[System.SerializableAttribute]
public class MapArray
{
	public SRObject[] data;
}

public class GameManager : MonoBehaviour
{
	public Transform[] startTransform;

	public MapArray[] stageObjects;

	//--------------------------------------------------------------------------
	public void StartStage( int stage )
	{
		Debug.Log ( "StartStage : " + stage );

		// Entry 5 is shown on every call before the current track's entry is hidden. For track 3,
		// the objects in entry 5 appear and those in entry 2 disappear. The stage argument is
		// expected to be at least 1.
		if ( 5 < stageObjects.Length && stageObjects[5] != null )
		{
			ShowStage( stageObjects[5].data );
		}

		if ( stage-1 < stageObjects.Length && stageObjects[stage-1] != null )
		{
			HideStage( stageObjects[stage-1].data );
		}
	}

	//--------------------------------------------------------------------------
	public void Retry()
	{
		AdMobManager.Show();

		GameObject player = GameObject.Find( "DorvotroCar" );
		if ( player != null )
		{
			Car car = player.GetComponent<Car>();
			
			// With SR.currentTrack 2, the car takes its position and rotation from
			// startTransform[1]; without a matching entry it keeps whatever start pose it already
			// had.
			if ( SR.currentTrack <= startTransform.Length && startTransform[SR.currentTrack-1] != null )
			{
				car.startPosition = startTransform[SR.currentTrack-1].position;
				car.startRotation = startTransform[SR.currentTrack-1].rotation;
			}
			
			car.Restart();
		}
		SmoothFollow follow = GetComponent<SmoothFollow>();
		if ( follow != null )
		{
			follow.oldAngle = 0;
		}
		StartStage( SR.currentTrack );
	}

	//--------------------------------------------------------------------------
	public void ShowFullAd()
	{
		AdMobManager.RequestInterstitial();
		StartCoroutine( DisplayFull( 0.3f ) );
	}

	//--------------------------------------------------------------------------
	private IEnumerator DisplayFull( float delay )
	{
		yield return new WaitForSeconds( delay );

		if ( AdMobManager.isInterstitialReady() )
		{
			AdMobManager.DisplayInterstitial();
		}
		else
		{
			// While the ad is not ready, this retries every 0.2 s after the first 0.3 s wait, with
			// no limit on attempts.
			StartCoroutine( DisplayFull( 0.2f ) );
		}
	}

	//--------------------------------------------------------------------------
	private void ShowStage( SRObject[] objs )
	{
		foreach ( SRObject each in objs )
		{
			each.Show();
		}
	}

	//--------------------------------------------------------------------------
	private void HideStage( SRObject[] objs )
	{
		foreach ( SRObject each in objs )
		{
			each.Hide();
		}
	}

	//--------------------------------------------------------------------------
	private void Start()
	{
		AdMobManager.Init();
		AdMobManager.Show();
	}
	
	//------------------------------------------------------------------------------
	private void Update()
	{
	}
}
