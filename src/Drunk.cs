using UnityEngine;

public class Drunk : MonoBehaviour {
    AudioSource son;
    // Use this for initialization
    void Start () {
        son = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnCollisionEnter(Collision col)
    {
        switch (col.gameObject.tag)
        {
            case "Player":
                // Loop is turned off after Play, so each player collision plays the clip once.
                son.Play();
                son.loop = false;
                break;
        }
    }
}
