/*
 * Runs a menu with two overlay panels, the tutorial and the bibliography. Opening either panel
 * hides the title and shows the back button, and closing it reverses both. The active and active1
 * flags record which panel is open, so Escape or the back button closes it; Escape with neither
 * panel open quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutoriel : MonoBehaviour {

	GameObject panel;
    GameObject panelbiogra;
	GameObject avatar;
	GameObject share;
	GameObject login;
	GameObject text;
	GameObject back;

	bool active=false;
	bool active1=false;

	/// <summary>
	/// Every object is looked up while still active, because GameObject.Find skips inactive ones,
	/// and only then hidden.
	/// </summary>
	void Awake () {

		panel=GameObject.Find("tuto");
		text=GameObject.Find("TITRE");
		back=GameObject.Find("back");
        panelbiogra= GameObject.Find("Bibliographie");;
		share = GameObject.Find("share");
		login = GameObject.Find("login");
		avatar = GameObject.Find("avatar");
        panelbiogra.SetActive(false);
		panel.SetActive(false);
		back.SetActive(false);

	
	}
	
	void Start () {
		

	}


	void Update () {
		// The tutorial is checked first, so if both flags were set, one Escape would close only
		// the tutorial.
		if(Input.GetKeyDown(KeyCode.Escape) && active == true)
		{
			destuto();
		}
        else if(Input.GetKeyDown(KeyCode.Escape) && active1 == true)
		{
			desbiographie();
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void tuto ()
	{
		panel.SetActive(true);
		text.SetActive(false);
		back.SetActive(true);
		active=true;

	
	}

    	public void biographie ()
	{
		panelbiogra.SetActive(true);
		text.SetActive(false);
		back.SetActive(true);
		active1=true;

	
	}

    public void desbiographie ()
	{
		panelbiogra.SetActive(false);
		text.SetActive(true);
		back.SetActive(false);
		active1=false;
	}

	public void destuto ()
	{
		panel.SetActive(false);
		text.SetActive(true);
		back.SetActive(false);
		active=false;

	
	}


	public void exitgame ()
	{
		Application.Quit();

	}

	public void backbouton ()
	{
		if (active==true)
		{
			destuto();
		}
        else if (active1==true)
		{
			desbiographie();
		}
	}
}
