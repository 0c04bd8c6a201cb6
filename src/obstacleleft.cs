using UnityEngine;

public class obstacleleft : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	//gere le deplacement des obstacles de gauche
	void FixedUpdate () {

			//Les obstacles gauche se deplacent vers le bas vers l'axe Y avec une vitesse determine
				transform.Translate(0, -Time.deltaTime * 3, 0, Camera.main.transform);

	}
}
