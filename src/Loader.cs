/*
 * Shows a loading screen while a named scene loads. Start hides the background, level text and
 * bar. displayLoadingScreen must run as a coroutine: it shows them, finds the bar and text by tag,
 * then each frame scales the bar's x to the load progress and prints a whole percentage, and hides
 * them again when done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loader : MonoBehaviour
{

	public string unityLevelName;
	public string screenLevelName;
	public GameObject background;
	public GameObject levelText;
	public GameObject loadingBar;
	public GameObject loadinglevelText; //Text that shows what level you're loading next/currently.
	public int loadProgress;



	void Start()
	{
		
		background.SetActive (false);
		levelText.SetActive (false);
		loadingBar.SetActive (false);



	}

	void Update()
	{


	}
	public IEnumerator displayLoadingScreen(string uln, string sln) 
	{



		background.SetActive (true);
		levelText.SetActive (true);
		loadingBar.SetActive (true);
		GameObject pb = GameObject.FindGameObjectWithTag("progressBar");
		// The tagged objects must be active in the scene, or the lookups return null.
		GameObject text = GameObject.FindGameObjectWithTag("text");

		//scale then call load scene
		pb.transform.localScale = new Vector3(loadProgress / 100f, pb.transform.localScale.y, pb.transform.localScale.z);
		loadinglevelText.GetComponent<Text> ().text = sln;
		text.GetComponent<Text> ().text="Loading Progress "+loadProgress+" %";

		AsyncOperation async = Application.LoadLevelAsync(uln);
				
		while (!async.isDone) 
		{
			loadProgress = (int)(async.progress * 100);
			text.GetComponent<Text> ().text="Loading Progress "+loadProgress+" %";

			
			pb.transform.localScale = new Vector3(async.progress, pb.transform.localScale.y, pb.transform.localScale.z);
			
			yield return null;
		}

		background.SetActive (false);
		levelText.SetActive (false);
		loadingBar.SetActive (false);

	}
}
