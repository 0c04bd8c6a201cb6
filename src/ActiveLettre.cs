using UnityEngine;

/// <summary>
/// Every instance writes the shared static, so the last one started or touched wins.
/// </summary>
public class ActiveLettre : MonoBehaviour
{
    public static GameObject currentobject = null;
    // Use this for initialization
    void Awake()
    {
       
    }
    void Start()
    {
        currentobject = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player")
        {
            currentobject = gameObject;
           
        }
    }


}
