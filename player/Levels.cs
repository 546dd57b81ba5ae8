/*
 * The game's levels, built in code as its engine scenes would hold them: "menu", and "stage0" to
 * "stage2" for TrackView's "stage" + SR.currentStage. Register hands each builder to the engine.
 */
using UnityEngine;

public static class Levels
{
	// The config server on this machine (README).
	public static string configUrl = "http://127.0.0.1:8000/";

	static GameObject sceneManagerPrefab;

	//--------------------------------------------------------------------------
	public static void Register()
	{
		sceneManagerPrefab = Engine.Prefab( Make( "SceneManager", typeof( SceneManager ) ) );

		Engine.levels["menu"] = Menu;
		for ( int i = 0; i <= SR.MaxStage; i++ )
		{
			int stage = i;
			Engine.levels["stage" + stage] = () => Stage( stage );
		}
	}

	//--------------------------------------------------------------------------
	static void Menu()
	{
		GameObject camera = Make( "Main Camera", typeof( AudioSource ), typeof( SRMainGUI ), typeof( MainView ), typeof( StageView ),
			typeof( TrackView ), typeof( TrackView2 ), typeof( TrackView3 ), typeof( AssetBundleManager ) );
		SRMainGUI gui = camera.GetComponent<SRMainGUI>();
		gui.trackViews = new View[] { camera.GetComponent<TrackView>(), camera.GetComponent<TrackView2>(), camera.GetComponent<TrackView3>() };
		gui.smPrefab = sceneManagerPrefab;

		Make( "UpdateManager", typeof( Config ), typeof( Updater ) ).GetComponent<Config>().url = configUrl;
		Make( "AdMobPlugin", typeof( AdMobManager ) );
	}

	//--------------------------------------------------------------------------
	static void Stage( int stage )
	{
		Make( "AdMobPlugin", typeof( AdMobManager ) );

		GameObject camera = Make( "Main Camera", typeof( AudioSource ), typeof( GameGUI ), typeof( GameManager ), typeof( SmoothFollow ) );
		GameGUI gui = camera.GetComponent<GameGUI>();
		gui.aps = 360;
		gui.smPrefab = sceneManagerPrefab;

		GameObject car = Make( "DorvotroCar", typeof( Car ), typeof( CarController ), typeof( Collider ) );
		car.tag = "Player";
		for ( int i = 1; i <= 4; i++ )
		{
			GameObject wheel = Make( "Wheel" + i, typeof( Collider ) );
			wheel.tag = "Player";
			wheel.transform.parent = car.transform;
		}
		camera.GetComponent<SmoothFollow>().target = car.transform;

		// Six tracks, each with its start point and its obstacles; the last MapArray holds them all,
		// so StartStage shows every obstacle before it hides the current track's.
		GameManager game = camera.GetComponent<GameManager>();
		game.startTransform = new Transform[6];
		game.stageObjects = new MapArray[6];
		SRObject[] all = new SRObject[6];
		for ( int i = 0; i < 6; i++ )
		{
			game.startTransform[i] = Place( Make( "Start" + ( i + 1 ) ), 20 * i, 0, 60 * i ).transform;
			all[i] = Make( "Obstacle" + ( i + 1 ), typeof( SRObject ), typeof( Renderer ), typeof( Collider ) ).GetComponent<SRObject>();
			game.stageObjects[i] = new MapArray();
			game.stageObjects[i].data = new SRObject[] { all[i] };
		}
		game.stageObjects[5].data = all;

		Make( "Finish", typeof( Collider ) ).tag = "Finish";
		Out( "Out", 1 );
		Out( "Fence", 0 );
		Make( "Beep1", typeof( AudioSource ) );
		Make( "Beep2", typeof( AudioSource ) );

		if ( stage == 0 )
		{
			ParkingTrigger parking = Make( "Parking", typeof( ParkingTrigger ) ).GetComponent<ParkingTrigger>();
			parking.parkingZone = new ParkingZoneTrigger[3];
			for ( int i = 0; i < 3; i++ )
			{
				parking.parkingZone[i] = Place( Make( "Zone" + ( i + 1 ), typeof( ParkingZoneTrigger ), typeof( Collider ) ), 10 * i, 30, 90 * i ).GetComponent<ParkingZoneTrigger>();
			}
		}
	}

	//--------------------------------------------------------------------------
	static void Out( string name, int damage )
	{
		GameObject go = Make( name, typeof( Collider ), typeof( CollisionController ) );
		go.tag = "Out";
		go.GetComponent<CollisionController>().demage = damage;
	}

	//--------------------------------------------------------------------------
	static GameObject Place( GameObject go, float x, float z, float heading )
	{
		go.transform.position = new Vector3( x, 0, z );
		go.transform.rotation = Quaternion.Euler( 0, heading, 0 );
		return go;
	}

	//--------------------------------------------------------------------------
	static GameObject Make( string name, params System.Type[] components )
	{
		GameObject go = new GameObject( name );
		foreach ( System.Type type in components )
		{
			go.AddComponent( type );
		}
		return go;
	}
}
