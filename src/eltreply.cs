using UnityEngine;
using UnityEngine.UI;

public class eltreply : MonoBehaviour {

	/// <summary>
	/// Row for one received request; putreply() wires accept and refuse.
	/// </summary>
	public Image image ;
	public Text name ;
	public Text id ;
	public Button accept;
	public Button refuse;
	public Text coins ;
	public Text date;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
