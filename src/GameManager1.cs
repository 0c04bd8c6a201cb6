/*
 * Holds the round's shared state in statics: the score, the counters and the pause and event
 * flags. A singleton is reached through Instance, and several handlers are registered for
 * notification names. Each frame outside the pause menu, randomSignal may start the timed event
 * once the score reaches nbrmin, and signalCollerLapetite then runs its countdown prompt. Escape
 * or Back hands point and score to FBholder and calls exitgamecall. That call first uploads the
 * result through saveparty if there is anything to save, then loads the scene chosen by testback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

using SimpleJSON;

using System;

public class GameManager1 : MonoBehaviour {

    public static GameObject get;
    public Text textepourRecupererLapetite;
    /// <summary>
    /// When true, randomSignal draws a new number and restarts its timer. When false, it uses the
    /// value passed in, which Update always gives as 0.
    /// </summary>
    private bool activerandom = true;
    public static bool pause=false;
    public static bool pause2 = false;
    public static int collectedBottle;
    public static int collectedheadphones;
    public static int score;
    public static int coins;
    public static int point;
    public static Vector3 moveVector = new Vector3(1, 0, 0);
    /// <summary>
    /// Chooses the scene after exiting: 1 loads scene0, 2 loads stage01, and any other value loads
    /// nothing.
    /// </summary>
    public static int testback = 0;
    float tempsdurandom;
    bool bInputAllowed = true;
    public static int valeurpourdifficulte = 5;
    public static bool ActiveText = false;
    public static float Temprecupere = 0;
    /// <summary>
    /// True while the timed event runs. randomSignal sets it, and signalCollerLapetite clears it
    /// when the countdown ends.
    /// </summary>
    public static bool animationEnCours = false;
    public static int nbrmin = 20;
    public static bool pausejeux = false;
    GameObject menu;
    public Button play;
    public Sprite spriteplay;
    public Sprite spritepause;
    GameObject salle;
    /// <summary>
    /// k and n both start at 1. Because n is 1, an odd draw cannot start the event until an even
    /// draw has re-rolled n.
    /// </summary>
    int k;
    int n;
    public GameObject loader;

    void Awake()
    {
        k = 1;
        n = 1;
        collectedBottle = 0;
        collectedheadphones = 0 ;
        score = 0;
        point = 0;
        coins = 0; 
        pause = false;
        pausejeux = false;
        animationEnCours = false;
        ActiveText = false;
        // Each registered name matches a public method of this class.
        NotificationCenter.DefaultCenter.AddObserver(this, "GetBottle");
        NotificationCenter.DefaultCenter.AddObserver(this, "exitgamecall");
        NotificationCenter.DefaultCenter.AddObserver(this, "ActiveTextPourColler");
        NotificationCenter.DefaultCenter.AddObserver(this, "DesActiveTextPourColler");
        NotificationCenter.DefaultCenter.AddObserver(this, "GetHeadphones");


        // is there an existing instance of this on the seen already?
        if (instance && (instance.GetInstanceID() != GetInstanceID()))
        {
            // yes, so destroy me immediately
            DestroyImmediate(gameObject);
        }
        else
            instance = this;

        // The prompt starts hidden and is shown only by ActiveTextPourColler.
        textepourRecupererLapetite.GetComponent<CanvasRenderer>().SetAlpha(0);

    }


    // Use this for initialization
    void Start ()
     {
    }

    void Update()
    {
        if (pausejeux==false)
        {
           
            randomSignal(0, 20);
            signalCollerLapetite();

            // Escape does the same as Back: normal time scale, result handed to FBholder, and
            // testback 1 so the exit ends in scene0.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Time.timeScale = 1f;
                FBholder.Player_mark = point;
                FBholder.actualscore = score;
                GameManager1.testback = 1;
                exitgamecall();
            }

        }
    }
    public void exitgamecall()
    {
        // Uploads only if this run's points plus any lantetor kept from an earlier unsaved round,
        // or a kept score, is nonzero. Otherwise the scene loads at once.
        if(FBholder.Player_mark+PlayerPrefs.GetFloat("lantetor")!=0 || PlayerPrefs.GetFloat("score")!=0)
        {
            // The kept lantetor is added to this run's points, so one request covers both.
            StartCoroutine(saveparty(FBholder.Player_mark + PlayerPrefs.GetFloat("lantetor"), FBholder.actualscore, FBholder.token));
            
        }
        else
        {
            if (testback == 1)
            {
                testback = 0;
                Debug.Log("back");
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("scene0", "COLLER LA PETITE loading......"));

            }
            else if (testback == 2)
            {
                testback = 0;
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("stage01", "COLLER LA PETITE loading......"));
            }

        }
    }

    /// <summary>
    /// Posts a JSON body to the save endpoint, with the token in the query string. The body holds
    /// FBholder's player id and project name plus score and lantetor, each written as a JSON
    /// string.
    /// </summary>
    IEnumerator saveparty(float lantetor, float score,string thetoken)
    {
        string url = "http://lantetor.galvorix.com/Lantetor/party/save?token=" + thetoken+"";

        string donnees = "{\"player\":{\"idplayer\":\"" + FBholder.IDuser + "\",\"projet\":\"" + FBholder.projectname + "\",\"score\":\"" + score + "\",\"lantetor\":\"" + lantetor + "\"}}";
        byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);

        Dictionary<string, string> postHeader = new Dictionary<string, string>();
        postHeader["Content-Type"] = "application/json";

        WWW www = new WWW(url, pData, postHeader);
        // Suspends the coroutine until the request ends, whether it succeeds or fails.
        yield return www;
        // This run's points are now saved or kept in PlayerPrefs "lantetor": the menu's exit must not add them again.
        FBholder.Player_mark = 0;
            
            
        if (www.error==null)
        {
            JSONNode json = JSON.Parse(www.text);

            // Only a "statut" equal to "sucess" counts as saved, and then the kept score and
            // lantetor are cleared.
            if (json["statut"].Value == "sucess")
            {
                PlayerPrefs.SetInt("lastpartysave", 1);
                PlayerPrefs.SetFloat("score", 0);
                PlayerPrefs.SetFloat("lantetor", 0);

            }
            else
            {
                // The values just sent are kept for the next exit. Since lantetor already includes
                // the earlier kept amount, storing it replaces that amount rather than adding to
                // it.
                PlayerPrefs.SetFloat("score",score);
                PlayerPrefs.SetFloat("lantetor", lantetor);
                PlayerPrefs.SetInt("lastpartysave", 0);
            }

            // The scene load runs after the save attempt in every outcome and uses the same
            // testback choice as exitgamecall.
            if (testback == 1)
            {
                testback = 0;
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("scene0", "COLLER LA PETITE loading......"));

            }
            else if (testback == 2)
            {
                testback = 0;
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("stage01", "COLLER LA PETITE loading......"));
            }

        }
        else
        {
            // A network error keeps the values just as a rejected save does.
            PlayerPrefs.SetFloat("score", score);
            PlayerPrefs.SetFloat("lantetor", lantetor);
            PlayerPrefs.SetInt("lastpartysave", 0);

            if (testback == 1)
            {
                testback = 0;
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("scene0", "COLLER LA PETITE loading......"));
            }
            else if (testback == 2)
            {
                testback = 0;
                StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("stage01", "COLLER LA PETITE loading......"));
            }

        }
      


    }
    public void ActiveCanvas()
    {
        // The panel is looked up by name on each call, and its CanvasGroup alpha shows or hides
        // it.
        GameObject.Find("TTIPanel").gameObject.GetComponent<CanvasGroup>().alpha = 100;
    }

    public void DesactiveCanvas()
    {
        GameObject.Find("TTIPanel").gameObject.GetComponent<CanvasGroup>().alpha = 0;
    }

    public void GamePause()
    {
        // pause gates randomSignal, Casier and Collidepetite1. pause2 is a separate flag that
        // Collidepetite1 clears through RestartGame2.
        pause = true;
    }
    public void GamePause2()
    {
        pause2 = true ;
    }
    public void RestartGame()
    {
        pause =false;
    }
    public void RestartGame2()
    {
        pause2 = false;
    }
    public void ActiveTextPourColler()
    {
        // Setting ActiveText stops signalCollerLapetite from restarting the countdown on later
        // frames.
        ActiveText = true;
        textepourRecupererLapetite.GetComponent<CanvasRenderer>().SetAlpha(100);

    }
    public void DesActiveTextPourColler()
    {
        textepourRecupererLapetite.GetComponent<CanvasRenderer>().SetAlpha(0);
        ActiveText = false;
    }

    /// <summary>
    /// Runs only while the event is active and the game is not over. On its first such frame with
    /// score at or above nbrmin, it plays the "recupere" sound, sets a 7-second countdown and shows
    /// the prompt. The countdown drops by frame time and is shown truncated, so 6.4 shows as 6.
    /// Once it is below 1, about 6 seconds after the start, the music is restored, the event ends
    /// and the prompt is hidden.
    /// </summary>
    public void signalCollerLapetite()
    {
        
        if (!PlayerControl.gameover && animationEnCours==true)
        {
            if(score>=nbrmin && ActiveText==false)
            {
                GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("recupere");

                Temprecupere = 7;
                ActiveTextPourColler();
            }

            Temprecupere -= Time.deltaTime;

            if (!PlayerControl.gameover)
            {
                textepourRecupererLapetite.text = "RECUPERE LA PETITE : " + (int)Temprecupere;
            }
            else
            {
                textepourRecupererLapetite.GetComponent<CanvasRenderer>().SetAlpha(0);
            }

            if (Temprecupere < 1)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                animationEnCours = false;
                DesActiveTextPourColler();           
            }
           
        }
      
    }

    public void randomSignal(int a,int valmax)
    {
     
        // Does nothing while an event already runs, so only one event is active at a time.
        if (pause == false && score >= nbrmin && animationEnCours == false && PlayerControl.attend==false)
        {
         
            if (activerandom == true)
            {
                // Random.Range with floats includes both ends, so the cast gives 0 to 10.
                a = (int)UnityEngine.Random.Range(0f, 10f);
                tempsdurandom = Time.time;
            }

            // Worked case: a draw of 4 sets k to 1, re-rolls n, say to 2, and turns drawing off.
            // For about 5 seconds, a is 0 on each frame and n is re-rolled. Drawing then resumes,
            // and a draw of 7 while n is not 1 starts the event.
            if (a % 2 != 0 && k != 0 && n != 1)
            {
                animationEnCours = true;
                k = 0;
            }
            else if (a % 2 == 0)
            {
                k = 1;
                
                // Integer Random.Range excludes its maximum, so n is 0 to 3.
                n=UnityEngine.Random.Range(0,4);

                // Right after a fresh draw the difference is 0, so an even draw turns drawing off.
                // A difference of exactly 5 changes nothing.
                if (Time.time - tempsdurandom < 5)
                {
                    activerandom = false;

                }
                else if (Time.time - tempsdurandom > 5)
                {
                    activerandom = true;
                    tempsdurandom = 0;
                }
            }
        }
    }

    public void Pausejeux()
    {
        // Toggles the pause menu. A time scale of 0 freezes scaled time, including Time.time.
        // ResetBackgroundSound is posted before pausesound so any event clip stops first and both
        // music sources end up paused.
        if (pausejeux == false)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
        
            Time.timeScale = 0;
            pausejeux = true;
            play.image.sprite = spriteplay;
            NotificationCenter.DefaultCenter.PostNotification(this, "ActiveMenuPause");

            NotificationCenter.DefaultCenter.PostNotification(this, "pausesound");
        }
        else
        {
            // Resuming restores time and music and swaps the button back to its pause sprite.
            Time.timeScale = 1;
            pausejeux = false;
            play.image.sprite = spritepause;
            NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveMenuPause");
            NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
         
        }
    }

    public void Back()
    {
        Time.timeScale = 1;

        // Back returns to scene0 and saves through exitgamecall.
        FBholder.Player_mark = point;

        FBholder.actualscore = score;

        GameManager1.testback = 1;

        exitgamecall();
     
    }


    public void GetBottle()
    {
        collectedBottle++;
    }

    public void GetHeadphones()
    {
        collectedheadphones++;
    }

    // Instance

    private static GameManager1 instance = null;

    public static GameManager1 Instance
    {
        get
        {
            if (instance == null)
            {
                // If no instance is registered, a new object with this component is created. Its
                // Awake runs during AddComponent and registers it.
                instance = new GameObject("GameManager1").AddComponent<GameManager1>();
            }
            return instance;
        }
    }

    // AllowInput
    public bool InputAllowed
    {
        get
        {
            return bInputAllowed;
        }

        // The notification is posted on every set, even when the value does not change.
        set
        {
            bInputAllowed = value;
            NotificationCenter.DefaultCenter.PostNotification(this, "InputChanged");
        }
    }

    /// <summary>
    /// Both loaders switch scenes through the Loader's loading screen without saving anything.
    /// </summary>
    public void Loadscenejeuxwithslashscreen()
    {
        StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("stage01", "COLLER LA PETITE loading......"));
    }

    public void Loadscenedepartwithslashscreen()
    {
        StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("scene0", "COLLER LA PETITE loading......"));
    }
}
