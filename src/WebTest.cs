/*
 * Fetches url at start and sets the result as this object's main material texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class WebTest : MonoBehaviour
{
	
	public string url;
	
	void Start ()
	{    
		StartCoroutine (Test ());
	}
	
	IEnumerator Test ()
	{	
		WWW www = new WWW (url);
		yield return www;
		renderer.material.mainTexture = www.texture;
	}
}
