/*
 * Loads a scene asynchronously and then calls the callback given to LoadScene; GetView builds the
 * loading panel, a background with an animated icon, once and reuses it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SceneManager : MonoBehaviour {
	public delegate void delLoaded();

    delLoaded function;
	DFElement eBG;

	public DFElement GetView() {
        if (eBG == null) {
            eBG = new DFElement(DFGUI.LayOut.Center, new Rect(0, 0, 451, 102), "SkyRacing-main/LoadingBG");
            DFSprite sprtLight = new DFSprite(DFGUI.LayOut.LeftTop, new Rect(52, 23, 56, 56), "SkyRacing-main/LoadingIcon{0}", 8, 20f);
            sprtLight.ShowDebug(true);
            eBG.Add(sprtLight);
        }

        return eBG;
    }
	
	public void LoadScene(string sceneName, delLoaded function = null) {
		// Only one callback is kept, so a second LoadScene made before the first finishes replaces
		// it.
		this.function = function;
        StartCoroutine(Load(sceneName));
	}
	
	// Use this for initialization
	void Start () {
        // Keeps this object alive through the level change, so the coroutine can finish and call
        // back.
        DontDestroyOnLoad(this);
	}
	
	IEnumerator Load (string name) {
		Debug.Log("SceneManager::LoadScene : " + name); 
		
		yield return Application.LoadLevelAsync(name);
        EndedLoading();
	}
	
	void EndedLoading()
	{
		Debug.Log("EndedLoading"); 
		
		if(function != null)
			function();
	}
}
