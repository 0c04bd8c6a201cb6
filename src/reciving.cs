using UnityEngine;
using UnityEngine.UI;

public class reciving : MonoBehaviour {


	public Text name ;
	public Text coins ;
	public Text date;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
