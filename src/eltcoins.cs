/*
 * Holds the widgets of one friend row, which lantetor wires into an ask flow or a share flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class eltcoins : MonoBehaviour {

	public Image image ;
	public Text name ;
	public Text id ;
	public Button ask ;
	public Button share  ;
	public Button sendshare    ;
	public Button sendask;
	public Text endmessage ;
	public InputField coins;

}
