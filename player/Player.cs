/*
 * The console player, the host's part of the engine: it registers the game's levels, loads
 * "menu", then runs one command a line from standard input (README) until its end or a quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	// The fingers held down, by id, at their positions from the bottom left as Unity gives them.
	static readonly SortedDictionary<int, Vector2> fingers = new SortedDictionary<int, Vector2>();

	//--------------------------------------------------------------------------
	public static void Main()
	{
		Levels.Register();
		Application.LoadLevelAsync( "menu" );

		string line;
		while ( !Engine.quit && ( line = Console.ReadLine() ) != null )
		{
			Command( line );
		}
	}

	//--------------------------------------------------------------------------
	public static void Command( string line )
	{
		string[] args = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		if ( args.Length == 0 || args[0].StartsWith( "#" ) )
			return;

		try
		{
			switch ( args[0] )
			{
			case "wait":
				for ( int i = (int)Math.Round( Number( args[1] ) / Engine.FrameTime ); 0 < i && !Engine.quit; i-- )
				{
					Frame( -1, TouchPhase.Stationary );
				}
				break;
			case "tap":
				Touch( 0, TouchPhase.Began, args );
				Touch( 0, TouchPhase.Ended, args );
				break;
			case "down":
			case "move":
			case "up":
				TouchPhase phase = args[0] == "down" ? TouchPhase.Began : args[0] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
				Touch( args.Length > 3 ? int.Parse( args[3] ) : 0, phase, args );
				break;
			case "key":
				Engine.keys.Add( Enum.Parse<KeyCode>( args[1] ) );
				Frame( -1, TouchPhase.Stationary );
				break;
			case "trigger":
			case "leave":
				Trigger( args[0] == "trigger" ? "OnTriggerEnter" : "OnTriggerExit", Find( args[1] ), Find( args[2] ) );
				break;
			case "show":
				foreach ( GUI.Drawn drawn in Engine.drawList )
				{
					Console.WriteLine( drawn );
				}
				break;
			case "where":
				Where( Find( string.Join( ' ', args, 1, args.Length - 1 ) ) );
				break;
			default:
				Console.Error.WriteLine( "Unknown command: " + line );
				break;
			}
		}
		catch ( Exception e ) when ( e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException )
		{
			Console.Error.WriteLine( "Can't run \"" + line + "\": " + e.Message );
		}
	}

	//--------------------------------------------------------------------------
	static float Number( string text )
	{
		return float.Parse( text, CultureInfo.InvariantCulture );
	}

	//--------------------------------------------------------------------------
	// One frame of the finger at X, Y of the command, given from the top left as a person sees it.
	static void Touch( int id, TouchPhase phase, string[] args )
	{
		fingers[id] = new Vector2( Number( args[1] ), Screen.height - Number( args[2] ) );
		Frame( id, phase );
		if ( phase == TouchPhase.Ended )
		{
			fingers.Remove( id );
		}
	}

	//--------------------------------------------------------------------------
	// Runs one frame: the finger id in the phase given, the other fingers down stationary.
	static void Frame( int id, TouchPhase phase )
	{
		foreach ( KeyValuePair<int, Vector2> finger in fingers )
		{
			Engine.touches.Add( new Touch { fingerId = finger.Key, position = finger.Value, phase = finger.Key == id ? phase : TouchPhase.Stationary } );
		}
		Engine.Frame();
		Engine.touches.Clear();
		Engine.keys.Clear();
	}

	//--------------------------------------------------------------------------
	// Any object of the world, active or not.
	static GameObject Find( string name )
	{
		return Engine.objects.Find( go => go.name == name );
	}

	//--------------------------------------------------------------------------
	// The physics stand-in: two active objects whose colliders are on touch each other.
	static void Trigger( string method, GameObject a, GameObject b )
	{
		Collider ca = a.GetComponent<Collider>();
		Collider cb = b.GetComponent<Collider>();
		if ( a.activeInHierarchy && b.activeInHierarchy && ca && cb && ca.enabled && cb.enabled )
		{
			Engine.Send( a, method, cb );
			Engine.Send( b, method, ca );
		}
	}

	//--------------------------------------------------------------------------
	static void Where( GameObject go )
	{
		Transform t = go.transform;
		string renderers = string.Empty;
		foreach ( Renderer r in t.GetComponentsInChildren<Renderer>() )
		{
			renderers += r.enabled ? " on" : " off";
		}
		Console.WriteLine( go.name + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale
			+ " active " + go.activeInHierarchy + " renderers" + renderers );
	}
}
