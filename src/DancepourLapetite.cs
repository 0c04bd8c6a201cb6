/*
 * Sets the Animator's "run" trigger on every physics step, so that animation is requested again
 * and again.
 */
using UnityEngine;

public class DancepourLapetite : MonoBehaviour
{
    Animator animationdance;
	// Use this for initialization
	void Start () {
        animationdance = GetComponent<Animator>();
    }
	
	void FixedUpdate ()
    {
        animationdance.SetTrigger("run");
	
	}
}
