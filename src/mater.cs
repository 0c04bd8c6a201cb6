using UnityEngine;
using System.Collections.Generic;

public class mater : MonoBehaviour {
	Animator mater1;
	public static GameObject petitecoller;

	GameObject current;
	static Dictionary<string,int> ej;

	// Use this for initialization
	void Start () {
		mater1=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(PlayerControl.freeze == false)
		{
			if(this.gameObject == current)
			{
				// Fires on every physics step once touched while unfrozen, so the trigger keeps
				// being set.
				mater1.SetTrigger("materidle");
			}
		}
	}
	void OnTriggerEnter(Collider col)//lorsque il y a collision les actions afferentes ont realise 
	{
		switch(col.tag){
			
			case "Player":
				current=this.gameObject;
				// Snaps in front of the player on z before playing the victory animation.
				transform.position = col.gameObject.transform.position + new Vector3(0f,0f,0.25f);
				mater1.SetTrigger("victory");
			break;	
			
		}
	}
	
}
