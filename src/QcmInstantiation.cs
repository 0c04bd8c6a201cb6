/*
 * Loads the questionnaire in Start, then runs a coroutine that restarts itself every delai
 * seconds. When the flags allow, it picks a random question, shows its title, and puts the first
 * answer and its length into static fields. activequestion is cleared once a question is shown and
 * is set true again here only in Awake, so later cycles skip it until that flag changes. A bell
 * sound starts with the question, and Update posts mission2 once that sound's duration has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Xml.Serialization;
using System;

public class QcmInstantiation : MonoBehaviour
{
	public float delai = 3f;
	public float rayon = 0.5f;
	private int layerMask = 1 << 8; // Solo quiere 8

	private bool active = true;
	public static bool activeint = false;

	private int [] ind = new int[15];
	
	GameObject prefabinsti;
	public const string path = "qcm";
	public static Qcm qcm ;
	public Text titrequestion;
	public static Text titrequestion1;
	public static int longueurreponse = 0;
	int incrementqcm = 0;

	bool questioninst= false;
	float tempsdentreeonquestion ;
	float tempsonquestion;
	float positionZ;

	float positionx;
	public float maxpositionX;
	public float maxpositionY;

	public float limitegauche;
	public float limitedroite;

	public float margeDeXDeMospace;
	public float margeDeYDeMospace;
	public float minY ;

	public static bool activecharac=false;
	GameObject instantiate;
	GameObject camerascene;
	GameObject question;
	

	public static int i = 0;
	public static bool activequestion = true;
	public static string reponse ;







	GameObject playerController ;

	Transform cameraTransform ;

	private void Awake () {
		incrementqcm = 0;
		activequestion = true;
		activeint = false;
		question = GameObject.Find("question");

		longueurreponse= 0;
		margeDeXDeMospace = 1.0f;
		margeDeYDeMospace = 0.2f;
		minY = 1.5f;

		// The panel is found before it is hidden because GameObject.Find returns only active
		// objects.
		question.SetActive(false);

		// Observes "acivequestion"; the method of that name below hides the question panel again.
		NotificationCenter.DefaultCenter.AddObserver(this,"acivequestion");
	}
		
	void Start () {
		qcm = Qcm.Load (path);
		StartCoroutine (CloneEnemie());

		camerascene=GameObject.FindGameObjectWithTag("MainCamera");
		cameraTransform = camerascene.transform ;
	}

	IEnumerator CloneEnemie()
	{
		// The wait comes first, so the first question appears delai seconds (3 by default) after
		// Start.
		yield return new WaitForSeconds(delai);
		if(active == true  && PlayerControl.freeze == false && activequestion == true)
		{
		
			activecharac = true;
			i=0;
		
			// The bell and mission1 depend on these extra checks, but the question is shown even
			// when they fail.
			if(PlayerControl.attend == false && GameManager1.animationEnCours == false && GameManager1.pause == false)
			{

				NotificationCenter.DefaultCenter.PostNotification(this, "mission1");
				
				
				questioninst=true;
				tempsdentreeonquestion=Time.time;
				// The returned sound length is the delay Update waits for: for example, a 1.5 s
				// sound started at 10 s releases mission2 at 11.5 s.
				tempsonquestion = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_shield_bell");//duree du sons choisi
			}
			// With int bounds the upper bound is excluded, so the index runs from 0 to Count-1; an
			// empty questionnaire makes the lookup below throw.
			incrementqcm = UnityEngine.Random.Range(0,qcm.questionnaire.Count);

			question.SetActive(true);
						
			titrequestion.text = qcm.questionnaire[incrementqcm].titreDeLaQuestion;
			titrequestion1= titrequestion;

			reponse=qcm.questionnaire[incrementqcm].reponse1; 
			Debug.Log(reponse);
			longueurreponse=reponse.Length;

			activequestion = false;
		}
		// The coroutine restarts whether or not a question was shown, so the check repeats for the
		// object's whole lifetime.
		StartCoroutine(CloneEnemie());

	}
	void Update()
	{
		if(questioninst == true && Time.time-tempsdentreeonquestion >= tempsonquestion && PlayerControl.gameover == false && GameManager1.animationEnCours == false &&PlayerControl.attend == false)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
			NotificationCenter.DefaultCenter.PostNotification(this, "mission2");
			questioninst=false;
		}
	}



	public void acivequestion ()
	{	question.SetActive(false);

	}
}

/// <summary>
/// Each field maps one XML child element of a Question node; the code above reads only reponse1.
/// </summary>
public class Question {

	[XmlElement("TitreDelaQuestion")]
	public string titreDeLaQuestion;

	[XmlElement("Reponse1")]
	public string reponse1;
	[XmlElement("Reponse2")]
	public string reponse2;

	[XmlElement("Reponse3")]
	public string reponse3;
	[XmlElement("Reponse4")]
	public string reponse4;
}
