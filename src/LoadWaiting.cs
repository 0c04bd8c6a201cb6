/*
 * Loads scene0 asynchronously on start and fills the loadbar image each frame with whole-percent
 * progress until loading finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadWaiting : MonoBehaviour {

	public Image loadbar;
	public int loadProgress = 0;

	// Use this for initialization
	IEnumerator Start () 
	{


		AsyncOperation async = Application.LoadLevelAsync("scene0");
		
		while (!async.isDone) 
		{
			loadProgress = (int)(async.progress * 100);
			
			loadbar.fillAmount=(float)loadProgress/100;;
			
			
			yield return null;
		}

	}
	



}
