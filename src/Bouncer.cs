using UnityEngine;

public class Bouncer : MonoBehaviour
{

    Animator bouncer;
    // Use this for initialization
    void Start()
    {
        bouncer = GetComponent<Animator>();


    }

    // Update is called once per frame
    void Update()
    {


    }
    void OnCollisionEnter(Collision col)
    {
        switch (col.gameObject.tag)
        {
            case ("Player"):
               
                // The trigger name must match the Animator parameter exactly, and only
                // Player-tagged collisions fire it.
                bouncer.SetTrigger("bouncerarrestedmoola");
                
                break;


        }
    }
}
