using UnityEngine;

public class Getbounds : MonoBehaviour {
    Vector3 boundsize;
    // Use this for initialization
    void Awake () {
        boundsize = GetComponent<MeshCollider>().bounds.size;
        Debug.Log(gameObject.name+" "+boundsize);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
