/*
 * Reacts to the player entering this object's trigger. It stores the object in a shared static
 * and, while the event flag animationEnCours is on and the player is outside the zonemifi zone,
 * switches the Animator from its dance idle to the "collement" trigger. Each frame, while attend
 * is set and nothing is paused or over, it waits out a delay kept in PlayerControl. It then clears
 * pause2 through the manager, asks for the background music back and clears attend.
 */
using UnityEngine;

public class Collidepetite1 : MonoBehaviour
{
    Animator animpetite;
    float tempsdentreecollage;
    float tempcollelapetite;
    public static GameObject petitecoller=null;
    public static bool attend;
    public static bool gameover;
    GameObject player;

    /// <summary>
    /// Statics outlive scene loads, so Awake clears them for each new round.
    /// </summary>
    void Awake()
    {
        attend = false;
        gameover = false;
    }
    // Use this for initialization
    void Start () {
        animpetite = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");

    }
	
	void FixedUpdate ()
    {
   
    }


    void Update()
    {
        if(!GameManager1.pause)
        {
            if (attend)
            {
                // For example, a start time of 10 s and a delay of 3 s make this fire on the first
                // frame after 13 s.
                if (Time.time - PlayerControl.tempsdentreecollage > PlayerControl.tempcollelapetite && !gameover)
                {
                    GameManager1.Instance.RestartGame2();

                    NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
     
                    // Clearing attend stops the check from firing again on later frames.
                    attend = false;
                }

            }

        }
    
    }

    void OnTriggerEnter(Collider col)
    {

        switch (col.tag)
        {
            case "Player":
                Debug.Log("arnold");
                Debug.Log("valeur" + player.transform.rotation.y);
                // Set for every player contact, even when the animation condition below fails.
                petitecoller=gameObject;
                if (GameManager1.animationEnCours && PlayerControl.zonemifi==false)
                {
                    Debug.Log("collement");
                    animpetite.SetBool("danceidle",false);
                    animpetite.SetTrigger("collement");
                }
                break;

        }
    }

}
