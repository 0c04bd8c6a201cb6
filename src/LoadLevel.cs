/*
 * Button handlers: one copies GameManager1's point and score into FBholder and posts
 * "exitgamecall"; the others run a Loader coroutine that shows a loading screen for "stage01" or
 * "scene0".
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	/// <summary>
	/// Must carry a Loader component, or the two loading-screen methods fail with a null reference.
	/// </summary>
	public GameObject loader;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public void Loadscenejeux(){
		FBholder.Player_mark = GameManager1.point;
		FBholder.actualscore = GameManager1.score;

		GameManager1.testback = 2;
		NotificationCenter.DefaultCenter.PostNotification (this, "exitgamecall");
	}
	
	public void Loadscenejeuxwithslashscreen (){
		StartCoroutine (loader.GetComponent<Loader> ().displayLoadingScreen ("stage01","COLLER LA PETITE loading......"));
	}

	public void Loadscenedepartwithslashscreen (){
		StartCoroutine (loader.GetComponent<Loader> ().displayLoadingScreen ("scene0","COLLER LA PETITE loading......"));
	}
}
