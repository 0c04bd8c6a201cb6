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
		// Active only once the score reaches nbrmin and the player is outside zonemifi, and this
		// is re-checked every frame.
		if(GameManager1.score >= GameManager1.nbrmin && PlayerControl.zonemifi == false)
		{
			
			currentobject.SetActive(true);
			
		}
		else
		{
			currentobject.SetActive(false);
		}
		
	}


}
