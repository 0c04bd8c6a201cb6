/*
 * When the player touches this object outside a pause, the object moves next to the player, plays
 * givebottle and stores itself in the shared static currentobject. After that, each physics step
 * fires the waiter trigger while the player isn't frozen, and every instance fires it during a
 * pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class Waiter : MonoBehaviour {
	public static GameObject currentobject;
	GameObject player;
	AudioSource son;
	static Dictionary<string,int> ei;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	void FixedUpdate () {
		if(PlayerControl.freeze == false)
		{
			if(this.gameObject == currentobject)
			{
				this.gameObject.GetComponent<Animator>().SetTrigger("waiter");
			}
		}
		if(GameManager1.pause == true)
		{
			this.gameObject.GetComponent<Animator>().SetTrigger("waiter");
		}
		
	}
	void OnTriggerEnter(Collider col)//on collision 
	{
		switch(col.tag){
			case "Player":
				if (GameManager1.pause == false)
				{
					Debug.Log("valeur"+ player.transform.rotation.y);
					// rotation.y is the quaternion's y component, not an angle: 0 means no turn,
					// about -0.707 means -90 degrees around Y, and near 1 means 180 degrees.
					if (player.transform.rotation.y == 0)
					{
						transform.position = col.gameObject.transform.position + new Vector3(-0.3f,0f,1.5f);
						Debug.Log("hum");
					}
					else if (player.transform.rotation.y > -0.72f && player.transform.rotation.y < -0.7f || player.transform.rotation.y > 0.98 && player.transform.rotation.y <=1)
					{
						Debug.Log("enfin");
						transform.position = col.gameObject.transform.position + new Vector3(-1.5f,0f,-0.3f);
					}
					else
					{
						transform.position = col.gameObject.transform.position + new Vector3(0.9f,0f,0.3f);
					}

					this.gameObject.GetComponent<Animator>().SetTrigger("givebottle");
					currentobject=this.gameObject;
				}
				break;
		}
	}

}
