/*
 * Keeps in a static field, shared by every instance, the last of these objects that a
 * Player-tagged collider entered while the game was not paused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Casier : MonoBehaviour {

    /// <summary>
    /// Stays null until the first such entry, and each later entry overwrites it.
    /// </summary>
    public static GameObject currentobject=null;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

     void OnTriggerEnter(Collider col)
    {
        switch (col.tag)
        {
            case "Player":
                if (GameManager1.pause == false)
                {
                    currentobject = gameObject;
                 
                }
                break;
        }
    }
}
