using UnityEngine;

public class obstacleright : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	//Deplacement de l'obstacle droit en le faissant descendre progressivement
	void FixedUpdate () {

		//Les obstacles droite se deplacent vers le bas vers l'axe Y tant que le joueur n'est pas fige
		if(PlayerControl.freeze == false)
		{	
			// The y step does not scale with deltaTime, so the drop per physics step is fixed and
			// follows the physics rate, while x scales with time.
			transform.Translate(Time.deltaTime,-1.185958f,0, Camera.main.transform);
		}

	}
}
