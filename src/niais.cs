using UnityEngine;

public class niais : MonoBehaviour {
	GameObject maPlayer;

	// Use this for initialization
	void Start () {
			maPlayer=GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	// Follows the player on x only; y and z keep their own values.
	transform.position=new Vector3(maPlayer.transform.position.x,transform.position.y,transform.position.z);
	}
}
