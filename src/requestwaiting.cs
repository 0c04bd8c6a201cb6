using UnityEngine;
using UnityEngine.UI;

public class requestwaiting : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public Text name ;
	public Text coins ;
	public Text date;
}
