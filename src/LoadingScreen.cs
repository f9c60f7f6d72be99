using UnityEngine;
using System.Collections;

/// <summary>
/// Starts loading scene 3 in the background as soon as this scene begins.
/// </summary>
public class LoadingScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (sceneChange ());
	}

 IEnumerator sceneChange(){
		AsyncOperation async=Application.LoadLevelAsync(3);
		yield return async;


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
