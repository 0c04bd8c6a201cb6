/*
 * Opens fixed web pages in the system browser through Application.OpenURL. Each method opens one
 * page and keeps no state.
 */
using UnityEngine;

public class Links : MonoBehaviour
{
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Each page has its own argument-free method so that a button's click event can target it
    /// directly.
    /// </summary>
    public void FrankoLink1()
    {
        Application.OpenURL("http://www.notrezik.net/site.php?p=article&id=54");
    }


    public void FrankoLink2()
    {

        Application.OpenURL("http://www.voluncorp.com/news-article-1092-franko--coller-la-petite.aspx");
    }


    public void FrankoLink3()
    {
        Application.OpenURL("http://www.mamafrika.tv/blog/cameroun-musique-coller-la-petite-de-franko-le-tube-planetaire-inattendu/");
    }


    public void FrankoLink4()
    {
        Application.OpenURL("http://www.lebledparle.com/interviews/1100556-franko-a-propos-de-coller-la-petite-je-respecte-l-ethique-et-la-morale");
    }


    public void MahloxLink1()
    {
        Application.OpenURL("http://mp3trap.com/maalox-le-vibreur-sa-sort-comme-sa-sort");
    }

    public void MahloxLink2()
    {
        Application.OpenURL("https://www.facebook.com/maahloxlevibeur?ref=br_rs");
    }

}
