/*
 * Every delai seconds (5), spawns one prefab in one of three lanes, at x 0, -2 or 2. It is placed
 * at the camera's height and z 10 and turned 270 degrees about y. A spawn happens only once score
 * reaches nbrmin and the player is in neither the zonemifi nor the zoneverte zone.
 */
using UnityEngine;
using System.Collections;

public class Instantiateprefet : MonoBehaviour {
    public GameObject[] prefabinst;
    GameObject instantiate;
    GameObject camerascene;
    int i;
    float delai = 5;

    // Use this for initialization
    void Start ()
    {
        camerascene = GameObject.FindGameObjectWithTag("MainCamera");
        StartCoroutine(ClonePrefet());

    }

    IEnumerator ClonePrefet()
    {
        yield return new WaitForSeconds(delai);

        if (GameManager1.score >= GameManager1.nbrmin && PlayerControl.zonemifi == false && PlayerControl.zoneverte==false)
        {
            // Integer Random.Range excludes its maximum, so x is 0, 1 or 2 with equal odds.
            int x = UnityEngine.Random.Range(0, 3);
            float posix;
            if (x==0)
            {
                 posix = 0f;
            }
            else
            {
                if (x == 1)
                {
                     posix = -2f;
                }
                else
                {
                     posix = 2f;
                }
            }

            Vector3 positioninst = new Vector3(posix, camerascene.transform.position.y, 10);

            instantiate = Instantiate(prefabinst[i], positioninst, Quaternion.identity) as GameObject;
            instantiate.transform.rotation = Quaternion.Euler(0f, 270f, 0f);
        }

        // Starting the coroutine again repeats the cycle for as long as the object lives. A
        // skipped spawn still waits the full delay.
        StartCoroutine(ClonePrefet());



    }

    // Update is called once per frame
    void Update () {
	
	}
}
