/*
 * Holds two images and two texts for one scoreboard row.
 */
using UnityEngine;
using UnityEngine.UI;

public class elementlearder : MonoBehaviour {

	public Image image1;
	public Text name;
	public Text score;
	public Image image2;
}
