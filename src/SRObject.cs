/*
 * Hides or shows an object and its children by switching their renderers and colliders, while the
 * GameObjects stay active so their scripts keep running.
 */
using UnityEngine;


public class SRObject : MonoBehaviour {

    public void Show() {
        Renderer[] objs = GetComponentsInChildren<Renderer>();

        if(objs == null) return;

        foreach(Renderer obj in objs) {
            obj.enabled = true;
        }

        // Colliders are switched as well, so a hidden object is neither drawn nor part of
        // collisions or triggers.
        Collider[] cols = GetComponentsInChildren<Collider>();

        foreach(Collider col in cols) {
            col.enabled = true;
        }
    }

    public void Hide() {
        Renderer[] objs = GetComponentsInChildren<Renderer>();

        if(objs == null) return;

        foreach(Renderer obj in objs) {
            obj.enabled = false;
        }

        Collider[] cols = GetComponentsInChildren<Collider>();

        foreach(Collider col in cols) {
            col.enabled = false;
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
