using UnityEngine;

public class destroyy : MonoBehaviour {
	GameObject camerascene;
	

	 GameObject currentobject;



	// Use this for initialization
	void Start () {
		currentobject=this.gameObject;

	}
	
	// Update is called once per frame
	void Update () {
		// What the object holds is active only once the score reaches nbrmin and the player is
		// outside zonemifi; the object itself stays active, so this is re-checked every frame.
		if(GameManager1.score >= GameManager1.nbrmin && PlayerControl.zonemifi == false)
		{
			
			foreach (Transform child in currentobject.transform) child.gameObject.SetActive(true);
			
		}
		else
		{
			foreach (Transform child in currentobject.transform) child.gameObject.SetActive(false);
		}
		
	}


}
