/*
 * Runs the player character of a Unity runner game. Awake resets the shared static flags and turns
 * both Halo components off, and Start calls GameManager.instance.StartGame. The collision and
 * trigger handlers react to the other object's layer, tag or clone name: they change
 * GameManager1.score and GameManager1.point, set flags and post NotificationCenter messages. Most
 * reactions only record a flag and a Time.time stamp, often with a wait length returned by
 * MusicManager.PlaySound, and Update polls those pairs each frame to reset the background sound,
 * restart, or open the game-over menu. Letter objects "A(Clone)" to "Z(Clone)" spell
 * QcmInstantiation.reponse into QcmInstantiation.titrequestion1, and finishing it starts a timed
 * zoneverte period.
 */
using UnityEngine;
using UnityEngine.UI;
using InfiniteRunner.Game;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour on the player object. Unity calls Awake, Start, Update, OnCollisionEnter and
/// OnTriggerEnter by name, so these methods must keep their exact names and signatures. The public
/// static fields below are reachable from any class, and this class also reads and writes statics
/// of GameManager1 and QcmInstantiation. The order in which flags are set and read across frames
/// therefore matters more than any single method.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Start time of the wait that ends in GameManager1.Instance.RestartGame2 (RestartGame after a collect). It is set together
    /// with tempcollelapetite on each "petite1" contact.
    /// </summary>
    public static float tempsdentreecollage; //temps d'attente
    /// <summary>
    /// coinscollide is set when a coin sound starts, together with its start time
    /// tempsdentrecollidecoins and its length tempsoncollidecoins. Update clears it and posts
    /// ResetBackgroundSound once that many seconds have passed, but only on a frame with no game
    /// over, no animation and no attend.
    /// </summary>
    private bool coinscollide;
    private float tempsoncollidecoins;
    private float tempsdentrecollidecoins;
    /// <summary>
    /// tempcollelapetite holds the seconds returned by MusicManager.PlaySound for the clip started
    /// on a "petite1" contact. Both the paused wait before RestartGame and the unpaused attend wait
    /// before RestartGame2 compare the time since tempsdentreecollage against it.
    /// </summary>
    public static float tempcollelapetite;
    /// <summary>
    /// textscore and textcoins are the UI labels Score rewrites. Both must be assigned in the
    /// Inspector, or Score throws whenever it runs.
    /// </summary>
    public Text textcoins;
    public Text textscore;
    private GameManager gameManager;
    /// <summary>
    /// collidelettrefin and collidelettrefin1 mark a completed answer and share the start time
    /// tempsdentrecollidelettre. The first waits for the tick sound's length and for the game to be
    /// free. The second waits a fixed 2 seconds with no further condition.
    /// </summary>
    bool collidelettrefin;
    bool collidelettrefin1;
    float tempsoncollidelettre;
    float tempsdentrecollidelettre;
    /// <summary>
    /// bouncercollide stores the Time.time of the last "niais" collision or "bouncer" trigger
    /// absorbed during zoneverte. Update clears nonfin one second after it.
    /// </summary>
    private float bouncercollide;
    public static float Maintenantcolle;

    public float vitessescore = 0.75f;
    /// <summary>
    /// Penalties are multiplied by scorejeux - 1 and gains by scorejeux. With scorejeux at 3, a
    /// "prefet", "casier" or "mater" hit costs 2 × 3 = 6, and a failed "petite1" costs 2 × 5 = 10.
    /// A "drunk" hit costs 2 × (3 - 1) = 4. "goodies" and "Bouteille" each give 3 × 5 = 15, and a
    /// collected petite gives 3 × 10 = 30.
    /// </summary>
    private int pointreductionmater = 3;
    private int pointreductionprefet = 3;
    private int pointreductioncoller = 5;
    private int pointaugcoller = 10;
    private int pointgoodies = 5;
    private int pointbouteille = 5;
    /// <summary>
    /// Awake sets scorejeux to 3 again after this initializer runs, so changing the initializer
    /// alone has no effect on play.
    /// </summary>
    private int scorejeux = 3;  
   /// <summary>
   /// position receives the player's transform.position on "drunk" and "casier" hits made outside
   /// zoneverte.
   /// </summary>
   public static Vector3  position;
    /// <summary>
    /// dureezoneverte is how many seconds zoneverte lasts once a completed answer sets it. Update
    /// ends it on the first frame after entreezoneverte + dureezoneverte: with a start at 100 and
    /// the default 20, that is the first frame after 120.
    /// </summary>
    public float dureezoneverte = 20;
    public float tempsprefet;
    //booleans
    public static int nbredecollage = 0;
    public static float speedMovement = 3f;
    /// <summary>
    /// Within this class, collerlapetite is set to true only by a successful "petite1" contact. The
    /// paused branch of Update clears it right after calling RestartGame.
    /// </summary>
    public static bool collerlapetite = false;
    /// <summary>
    /// freeze is raised by the game-over paths and by most obstacle contacts. Within this class it
    /// is lowered only by left1 and right1, that is by an arrow key pressed while
    /// GameManager1.pause is false.
    /// </summary>
    public static bool freeze = false;
    public static Vector3 positionDepart = Vector3.zero;
    public static bool musiccollerlapetite = false;
    public static bool enter = false;
    /// <summary>
    /// nonfin is raised when a "niais" collision or a "bouncer" trigger is absorbed during
    /// zoneverte. Update lowers it one second later.
    /// </summary>
    public static bool nonfin = false;
    GameObject petitecolle;
    /// <summary>
    /// zoneverte is on from a completed answer until dureezoneverte seconds later. While it is on,
    /// "niais" and "bouncer" no longer end the game and "prefet" is ignored. "drunk", "casier" and
    /// "mater" also skip their penalty.
    /// </summary>
    public static bool zoneverte = false;
    public static int testmyster = 0;
    /// <summary>
    /// scoreini steps up by 100 when a "goodies" or "Bouteille" gain leaves GameManager1.score at
    /// least 100 above it, and penalties never lower it. Example: scoreini 0 and score 95; a
    /// "goodies" hit gives 110, and 110 - 0 ≥ 100 moves scoreini to 100.
    /// </summary>
    public static int scoreini = 0;
    public static bool arrete = false;
    /// <summary>
    /// attend is set by a failed "petite1" contact and cleared by Update after RestartGame2. While
    /// it holds, obstacle, coin and letter sounds do not start, and the pending sound flags do not
    /// post ResetBackgroundSound.
    /// </summary>
    public static bool attend = false;
    /// <summary>
    /// zonemifi is set by a "prefet" hit outside zoneverte. It blocks the "petite1" success branch
    /// and picks which failure branch runs. It is cleared by that branch or by a completed answer.
    /// </summary>
    public static bool zonemifi = false;
    public static bool pause = false;
    /// <summary>
    /// arrested makes the game-over steps run once. Every path that ends the game first checks that
    /// arrested is false, then sets it.
    /// </summary>
    public static bool arrested = false;
    public Text texteinterdit;
    public static int tempscollage = 1;
    /// <summary>
    /// gameover stays true after the first fatal hit. Update then posts the game-over messages once
    /// and shows the menu 7 seconds later. While it holds, RestartGame2 and the
    /// ResetBackgroundSound posts of the sound flags are blocked.
    /// </summary>
    public static bool gameover = false;
    /// <summary>
    /// collidelettre marks a correct letter whose "sfx_shield" sound is playing. tempsdentrelettre
    /// and tempsonlettre are that sound's start time and length.
    /// </summary>
    public static bool collidelettre = false;
    /// <summary>
    /// waiter marks an obstacle or bottle sound in progress, timed by tempsdentrewaiter and
    /// tempsonwaiter. Any frame with GameManager1.animationEnCours clears it without posting
    /// ResetBackgroundSound, and so does any "goodies" hit.
    /// </summary>
    public static bool waiter = false;
    /// <summary>
    /// wall is compared with the other object's layer index, so objects on layer 10 end the game.
    /// Start logs that layer's name.
    /// </summary>
    int wall = 10;
    private GameObject collideantecedent;
    /// <summary>
    /// collidea holds the last "casier" object whose hit played the "casier" sound. Later hits
    /// replay the sound only while collidea differs from Casier.currentobject.
    /// </summary>
    GameObject collidea;
    int k = 0;
    /// <summary>
    /// i goes from 0 to 1 on the first "casier" sound. In this class only Awake sets it back to 0.
    /// </summary>
    int i = 0;
    /// <summary>
    /// tempscoins is the Time.time at which a collected petite showed the coins panel. Update
    /// measures the 2-second hide from it.
    /// </summary>
    float tempscoins;
    GameObject antecedent;
    GameObject bouncer;
    /// <summary>
    /// arret and arret1 make the two game-over steps in Update run once each. Awake resets both.
    /// </summary>
    private bool arret;
    private bool arret1;
    /// <summary>
    /// tempsanimfin is the Time.time of the fatal hit. The game-over menu waits until 7 seconds
    /// after it.
    /// </summary>
    private float tempsanimfin;
    private float tempsonwaiter;
    private float tempsonbouncer;
    private float tempsonlettre;
    private float tempsdentrelettre;
    private float tempsdentrewaiter;
    private float entreezoneverte;
    /// <summary>
    /// finajout marks the coins panel shown after a collected petite. It is cleared 2 seconds
    /// later, whether or not the panel was hidden by then.
    /// </summary>
    private bool finajout;
    private bool canShowAd;

    /// <summary>
    /// Puts this run's shared statics back to their start values, since C# static fields keep their
    /// values between scene loads. Only the statics assigned here are reset. attend, collerlapetite
    /// and collidelettre, for example, keep whatever value they had.
    /// </summary>
    void Awake()
    {
        arret = false;
        arret1 = false;
        gameover = false;
        freeze = false;
        waiter = false;
        scorejeux = 3;
        tempsdentrewaiter = 0;
        arrested = false;
        // GetComponent with a type name returns a plain Component, which has no enabled member, so
        // the Halo's enabled property is reached through reflection. The player must carry a Halo,
        // or GetType is called on null and throws.
        Component behindHalo = GetComponent("Halo");
        System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
        property.SetValue(behindHalo, false, null);

        // The first child must exist and carry its own Halo. This front halo is switched on by a
        // completed answer and switched off when zoneverte ends.
        Component frontHalo = transform.GetChild(0).GetComponent("Halo");
        System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
        property1.SetValue(frontHalo, false, null);
        enter = false;
        zonemifi = false;
        tempscollage = 1;
        tempsanimfin = 0;
        nbredecollage = 0;
        // Observers are registered by name; the names "Score" and "Coins" match the methods below.
        // "prefet" and "mysterious" are posted during Awake, before Start runs.
        NotificationCenter.DefaultCenter.AddObserver(this, "left");
        NotificationCenter.DefaultCenter.PostNotification(this, "prefet");
        NotificationCenter.DefaultCenter.PostNotification(this, "mysterious");
        i = 0;
        k = 0;
        scoreini = 0;
        zoneverte = false;
        nonfin = false;
        // "mission1" is registered here and again in Start.
        NotificationCenter.DefaultCenter.AddObserver(this, "mission1");
        NotificationCenter.DefaultCenter.AddObserver(this, "mission2");
        NotificationCenter.DefaultCenter.AddObserver(this, "Score");
        NotificationCenter.DefaultCenter.AddObserver(this, "Coins");
    }

    // "Score" and "Coins" write the current score and points: a collected petite changes both but posts only "Coins".
    void Score()
    {
        // Both labels are rebuilt from GameManager1's shared totals on every call. The order of
        // posts therefore does not matter: the newest values always win.
        textscore.text = GameManager1.score.ToString();
        textcoins.text = GameManager1.point.ToString();
    }

    /// <summary>
    /// Coins only forwards to Score, so both labels refresh together.
    /// </summary>
    void Coins()
    {
        Score();
    }

    /// <summary>
    /// Runs after Awake. It tells GameManager.instance to start, so that instance must exist by
    /// then, and it stamps tempsprefet.
    /// </summary>
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "mission1");
        GameManager.instance.StartGame(false);
        tempsprefet = Time.time;
        // Logs the name of layer 10, the index stored in wall.
        Debug.Log(LayerMask.LayerToName(10));
    }
     
    // Update is called once per frame
    void Update()
    {
        // Nothing in Update runs while GameManager1.pausejeux is set, so every timed check below
        // is only made on frames where it is false.
        if(!GameManager1.pausejeux)
        {
        // Any frame with an animation running drops waiter. A bottle or obstacle sound started
        // before the animation then never posts ResetBackgroundSound.
        if (GameManager1.animationEnCours == true)
            {
            waiter = false;
        }
            
            // Arrow keys are read only when GameManager1.pause is false. left1 and right1 test
            // that flag again before clearing freeze.
            if (GameManager1.pause == false)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                left1();
                }
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                right1();
                }
            }
        // zoneverte ends by time alone and is checked whether or not GameManager1.pause is set.
        // When it ends, QcmInstantiation.activequestion is set, activeint is cleared, the front
        // halo is switched off through reflection and zoneverte drops.
        if (zoneverte == true && Time.time > entreezoneverte + dureezoneverte)
        {
            QcmInstantiation.activequestion = true;
            QcmInstantiation.activeint = false;
            Component frontHalo = transform.GetChild(0).GetComponent("Halo");
            System.Reflection.PropertyInfo property = frontHalo.GetType().GetProperty("enabled");
            property.SetValue(frontHalo, false, null);
            zoneverte = false;
        }

        // While paused, only the coins panel and the collect wait are handled: the panel is hidden 2 seconds after tempscoins.
        // If the pause ends before then, the branch below clears finajout without posting
        // anything. The panel is therefore hidden from here only if the pause still holds at the
        // 2-second mark.
        if (GameManager1.pause == true)
        {
            if(finajout == true && Time.time - tempscoins > 2)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "DesActivePanelCoinsColler");
                finajout = false;
            }
            // After a collected petite, the game restarts through RestartGame once its clip has played.
            if (collerlapetite == true && Time.time - tempsdentreecollage > tempcollelapetite)
            {
                GameManager1.Instance.RestartGame();
                // Clearing collerlapetite right after the call makes RestartGame run once per
                // collected petite.
                collerlapetite = false;
            }

        }
        else
        {
                if (finajout == true && Time.time - tempscoins > 2 )
                {
                    finajout = false;
                }
            // attend is the wait after a failed "petite1" contact. Once tempcollelapetite seconds
            // have passed since tempsdentreecollage, RestartGame2 runs, the background sound is
            // reset and attend drops. If gameover is set first, attend stays true and the restart
            // does not run while gameover holds, so attend keeps blocking the sound flags below.
            if (attend == true)
            {

                    if (Time.time - tempsdentreecollage > tempcollelapetite)
                    {
                            if (gameover == false)
                        {
                            GameManager1.Instance.RestartGame2();
                            NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                            attend = false;
                        }
                    }
            }

                // The game-over sequence has two one-shot steps guarded by arret and arret1. On
                // the first unpaused frame after the fatal hit, it posts "acivequestion" and
                // "gameovermessage". From 7 seconds after tempsanimfin, it hides the coins panel,
                // posts "GameOverMenu" and resets the background sound.
                if (gameover == true)
                {
                    if(arret == false)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "acivequestion");
                        NotificationCenter.DefaultCenter.PostNotification(this, "gameovermessage");
                        Debug.Log("GameOver2");
                        arret = true;
                    }
                // Worked case: a fatal hit at tempsanimfin = 42 shows the menu on the first frame
                // with Time.time ≥ 49. A pause in between delays it, because this branch only runs
                // unpaused.
                if (Time.time - tempsanimfin >= 7 && arret1 == false)
                {
                        Debug.Log("GameOver1");
                        

                    NotificationCenter.DefaultCenter.PostNotification(this, "DesActivePanelCoinsColler");

                    NotificationCenter.DefaultCenter.PostNotification(this, "GameOverMenu");
                    NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");

                    // Random.Range with int bounds excludes the upper bound, so it returns 0 or 1,
                    // and pub.loadpub is set on about half of the game overs.
                    if ( Random.Range(0, 2) == 1)
                    {
                        pub.loadpub = true;
                    }
                    arret1 = true;


                }
                }

            // waiter, collidelettre and coinscollide follow one pattern. Once the sound's length
            // has passed, ResetBackgroundSound is posted and the flag dropped, but only on a frame
            // with no game over, no animation and no attend. Otherwise the check repeats every
            // frame until those clear.
            if (waiter == true)
            {
                if (Time.time - tempsdentrewaiter >= tempsonwaiter)
                {
                    
                    if (gameover == false && !GameManager1.animationEnCours && !attend)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        waiter = false;
                    }
                }
            }

            if(collidelettre == true)
            {
                if(Time.time - tempsdentrelettre >= tempsonlettre)
                {
                    if (gameover == false && !GameManager1.animationEnCours && !attend)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        collidelettre = false;
                    }
                }
            }

            // collidelettrefin closes the answered question once the tick sound is over, under the
            // same three conditions as the flags above. Besides the reset, it posts
            // "acivequestion" and "missionreussidisable".
            if (collidelettrefin == true)
            {
                if (Time.time - tempsdentrecollidelettre >= tempsoncollidelettre)
                {
                    if (gameover == false && !GameManager1.animationEnCours && !attend)
                    {
                            NotificationCenter.DefaultCenter.PostNotification(this, "acivequestion");
                            NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        NotificationCenter.DefaultCenter.PostNotification(this, "missionreussiedisable");
                        collidelettrefin = false;
                    }
                }
            }

                // collidelettrefin1 serves an answer completed during an animation, attend or a
                // pause. It ignores gameover, attend and the animation and fires 2 seconds after
                // tempsdentrecollidelettre. Because it sits in this branch, it still needs
                // GameManager1.pause to be false.
                if (collidelettrefin1 == true)
                {
                    if (Time.time - tempsdentrecollidelettre >= 2)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "acivequestion");
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        NotificationCenter.DefaultCenter.PostNotification(this, "missionreussiedisable");
                        collidelettrefin1 = false;
                    }
                }

                if(coinscollide == true)
            {
                if (Time.time - tempsdentrecollidecoins >= tempsoncollidecoins)
                {

                    if (gameover == false && !GameManager1.animationEnCours && !attend)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        coinscollide = false;
                    }
                }
            }

                // nonfin lasts one second after the absorbed hit stored in bouncercollide. A hit
                // at 30.2 clears it on the first unpaused frame at or after 31.2.
                if(nonfin == true)
                {
                    if (Time.time - bouncercollide >= 1)
                    {
                        nonfin = false;
                    }
                }
        }
    }
}
    /// <summary>
    /// Handles solid contacts. The wall-layer test, the "niais" test and the tag switch are
    /// independent, so one object can trigger more than one of them. Each fatal path checks
    /// GameManager1.pause and arrested, then sets gameover and arrested, turns the player 180
    /// degrees around y and plays "weeh".
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == wall)
        {
            Debug.Log("Game over");
            // GameOverWall is posted and freeze set on every wall contact, even during a pause or
            // after arrested. This happens before the once-only steps below.
            NotificationCenter.DefaultCenter.PostNotification(this, "GameOverWall");
            freeze = true;
            if (GameManager1.pause == false && arrested == false)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "animationDeGameOver");
                NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                // Thanks to arrested, the 180-degree turn happens once per game. tempsanimfin,
                // taken right after, starts the 7-second countdown to the menu.
                transform.Rotate(0, 180, 0);
                tempsanimfin = Time.time;
                gameover = true;
                NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                arrested = true;
                // The length returned for "weeh" is stored in tempsonbouncer. This lookup, like
                // every PlaySound call in this class, needs an object tagged "MusicPlayer" that
                // has a MusicManager, or it throws.
                tempsonbouncer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
            }

           
        }
        // A "niais" contact ends the game only outside zoneverte. Inside zoneverte the hit is
        // absorbed: nonfin is set and bouncercollide stamped.
        if (col.gameObject.tag == "niais")
        {
            Debug.Log("Game over");
            if (zoneverte == false)
            {
                if (GameManager1.pause == false && arrested == false)
                {
                    // This path sets gameover before the reset post and posts no
                    // "animationDeGameOver". The wall path and the trigger version of "niais" do
                    // post it.
                    gameover = true;
                    NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                    freeze = true;
                    transform.Rotate(0, 180, 0);
                    tempsanimfin = Time.time;
                    NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                    arrested = true;
                    tempsonbouncer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                }
            }
            else
            {
                nonfin = true;
                bouncercollide = Time.time;
            }
           
        }

       



        // No case checks gameover, so pickups and penalties still change the totals after the game
        // has ended.
        switch (col.gameObject.tag)
        {
            case "prefet":
                // Outside zoneverte, a "prefet" contact arms zonemifi, lights the rear halo and
                // costs (3 - 1) × 3 = 6 points. From a score of 4 that would be -2, which the
                // clamp below turns into 0.
                if (zoneverte == false)
                {
                    Debug.Log("prefet");
                    zonemifi = true;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, true, null);
                    NotificationCenter.DefaultCenter.PostNotification(this, "ActiveZoneMifi");
                    //everything for the lowering of the points
                    GameManager1.score -= (scorejeux - 1) * pointreductionprefet;
                    if (GameManager1.score <= 0)
                    {
                        GameManager1.score = 0;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                }
                break;

            case "goodies":
                // Dropping waiter first keeps a pending obstacle sound from posting
                // ResetBackgroundSound after the "changeBackgroundSound" posted here.
                waiter = false;
                if (!GameManager1.animationEnCours && !attend && GameManager1.pause == false)
                {
                    NotificationCenter.DefaultCenter.PostNotification(this, "changeBackgroundSound");
                }

                NotificationCenter.DefaultCenter.PostNotification(this, "GetHeadphones");
                NotificationCenter.DefaultCenter.PostNotification(this, "ScreenHeadPhone");
                // Adds 3 × 5 = 15. Only this collision version also posts "IncreasePlayerBlood";
                // the trigger version of "goodies" does not.
                GameManager1.score += scorejeux * pointgoodies;
                if (GameManager1.score - scoreini >= 100)
                {
                    scoreini += 100;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                NotificationCenter.DefaultCenter.PostNotification(this, "IncreasePlayerBlood");
                break;

            // A bottle counts only when GameManager1.pause is not true. This collision version
            // also starts the "waiter" sound, which the trigger version does not.
            case "Bouteille":
                //audio collectedbottle
                if (GameManager1.pause != true)
                {

                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        waiter = true;
                        tempsdentrewaiter = Time.time;
                        tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("waiter");
                    }
                    GameManager1.collectedBottle++;
                        NotificationCenter.DefaultCenter.PostNotification(this, "ScreenBottle");
                        // Adds 15 points with scorejeux at 3. GameManager1.collectedBottle grows
                        // by one per contact.
                        GameManager1.score += scorejeux * pointbouteille;
                        if (GameManager1.score - scoreini >= 100)
                        {
                            scoreini += 100;
                        }
                        NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                    }
                break;
        }
    }

   
    /// <summary>
    /// Handles trigger overlaps in three separate stages: the wall-layer and "niais" tests, then a
    /// switch on the tag, then a chain of name tests for the letter objects. Because the stages are
    /// separate, a letter object that also carried one of the switch tags would be handled by both.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Same as the collision wall path: GameOverWall and freeze always, and the once-only
        // game-over steps only when unpaused and not yet arrested.
        if (other.gameObject.layer == wall)
        {
            Debug.Log("Game over");
            NotificationCenter.DefaultCenter.PostNotification(this, "GameOverWall");
            freeze = true;
            if (GameManager1.pause == false && arrested == false)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, "animationDeGameOver");
                NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                transform.Rotate(0, 180, 0);
                tempsanimfin = Time.time;
                gameover = true;
                NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                arrested = true;
                tempsonbouncer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
            }

        }
        if (other.tag == "niais")
        {
            Debug.Log("Game over");
            // aucun effet si il court dans la zone mifi 
            if (zoneverte == false)
            {
                if (GameManager1.pause == false && arrested == false)
                {
                    NotificationCenter.DefaultCenter.PostNotification(this, "animationDeGameOver");
                    gameover = true;
                    NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                    freeze = true;
                    transform.Rotate(0, 180, 0);
                    tempsanimfin = Time.time;
                    NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                    arrested = true;
                    tempsonbouncer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                }

            }
            else
            {
                // Inside zoneverte, a "niais" overlap only posts "Bousculade". Unlike the
                // collision handler, it does not set nonfin.
                NotificationCenter.DefaultCenter.PostNotification(this, "Bousculade");
                 Debug.Log("bousculade");
            }
        }

        switch (other.tag)
        {
            // Outside zoneverte, a "bouncer" overlap ends the game like "niais", but without
            // posting "animationDeGameOver". Inside zoneverte it sets nonfin and bouncercollide
            // for the one-second window in Update.
            case "bouncer":
                if(zoneverte == false)
                {
                    if (GameManager1.pause == false && arrested == false)
                    {
                        gameover = true;
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        freeze = true;
                        transform.Rotate(0, 180, 0);
                        tempsanimfin = Time.time;
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                        arrested = true;
                        tempsonbouncer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                    }
                }
                else
                {
                    nonfin = true;
                    bouncercollide = Time.time;
                }
               
                break;
            // Each coin adds 10 to GameManager1.point and is destroyed. The coin sound and
            // coinscollide start only when attend, an animation and a pause are all off.
            case "coins":
                GameManager1.point += 10;
                NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                Destroy(other.gameObject);
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    coinscollide = true;
                    tempsdentrecollidecoins = Time.time;

                    tempsoncollidecoins = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_explosion_3_bell");
                }
                break;
            // The outcome depends on GameManager1.animationEnCours and zonemifi. An animation
            // running without zonemifi is the success path. Otherwise freeze is set, and one of
            // two failure paths may run.
            case "petite1":
                    Debug.Log("coli");
                    if (GameManager1.animationEnCours == true && zonemifi == false)
                    {

                        // Success: GamePause is called on GameManager1.Instance, the score gains 3
                        // × 10 = 30 and the points 100, and nbredecollage grows by one. The coins
                        // panel is shown, with finajout and tempscoins driving the 2-second hide
                        // in Update.
                        GameManager1.Instance.GamePause();
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                        GameManager1.score += scorejeux * pointaugcoller;
                        nbredecollage++;
                        finajout = true;
                        tempscoins = Time.time;
                    NotificationCenter.DefaultCenter.PostNotification(this, "ActivePanelCoinsColler");
                        //coins for collecting a thing
                        GameManager1.point += 100;
                        NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                        NotificationCenter.DefaultCenter.PostNotification(this, "ResetBackgroundSound");
                        musiccollerlapetite = true;
                        // The clip length returned here becomes the wait before RestartGame. A
                        // 4.5-second clip started at time 80 gives a restart on the first paused
                        // frame after 84.5.
                        tempcollelapetite = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("Et Maintenant colle la patite");
                    collerlapetite = true;
                        Debug.Log("colle la petite :" + tempcollelapetite);
                        NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                        // attend is not set on this path: Update calls RestartGame once the clip
                        // length has passed since this start time.
                        tempsdentreecollage = Time.time;
                        // Clearing GameManager1.animationEnCours last means a second "petite1"
                        // contact afterwards no longer meets the success test. It takes a failure
                        // branch instead.
                        GameManager1.animationEnCours = false;         
                    }
                    else
                    {
                        // Failure paths. The inner test can only pass with animationEnCours true,
                        // which here means zonemifi is also true. Its else branch is therefore
                        // reached only when no animation is running.
                        freeze = true;
                        if (zonemifi == true && GameManager1.animationEnCours == true)
                        {
                            // With zonemifi, an animation and GameManager1.pause2 not true:
                            // zonemifi and the rear halo are cleared, attend starts, and the score
                            // drops by (3 - 1) × 5 = 10. The "zone mifi" clip length becomes the
                            // wait before RestartGame2. If pause2 is true, only freeze changes.
                            if (GameManager1.pause2 != true)
                            {
                                zonemifi = false;
                                Component behindHalo = GetComponent("Halo");
                                System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                                property.SetValue(behindHalo, false, null);
                                attend = true;
                                NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                                NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveTextPourColler");
                                //everything for the lowering of the points
                                GameManager1.score -= (scorejeux - 1) * pointreductioncoller;
                                if (GameManager1.score <= 0)
                                {
                                    GameManager1.score = 0;
                                }
                                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                                // tempsdentreecollage is stamped before GamePause2 and the clip
                                // start, and the attend branch of Update measures from it. A stamp
                                // of 60 with a 3-second clip gives a restart on the first unpaused
                                // frame after 63.
                                tempsdentreecollage = Time.time;
                                GameManager1.Instance.GamePause2();
                                tempcollelapetite = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("zone mifi");
                                GameManager1.animationEnCours = false;
                            }

                        }
                        else
                        {
                            Debug.Log("attend mon signal");
                            // With no animation running, outside zoneverte and with pause2 not
                            // true, the same 10-point penalty and attend wait apply, using
                            // "attends_mon_signal" as the clip. Inside zoneverte the contact only
                            // sets freeze.
                            if (zoneverte == false && GameManager1.pause2 != true)
                            {                             
                                attend = true;
                                //everything for the lowering of the points
                                GameManager1.score -= (scorejeux - 1) * pointreductioncoller;
                                if (GameManager1.score <= 0)
                                {
                                    GameManager1.score = 0;
                                }
                                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                                tempsdentreecollage = Time.time;
                                GameManager1.Instance.GamePause2();
                                tempcollelapetite = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("attends_mon_signal");
                            }
                        }
                    }
                break;
            // Same as the collision "goodies" case except that "IncreasePlayerBlood" is not
            // posted. waiter is dropped so that no earlier sound posts a reset after
            // "changeBackgroundSound".
            case "goodies":
                //audio headphone
                waiter = false;
                if (!GameManager1.animationEnCours && !attend && GameManager1.pause == false)
                {
                    NotificationCenter.DefaultCenter.PostNotification(this, "changeBackgroundSound");
                }

                NotificationCenter.DefaultCenter.PostNotification(this, "GetHeadphones");
                NotificationCenter.DefaultCenter.PostNotification(this, "ScreenHeadPhone");
                GameManager1.score += scorejeux * pointgoodies;
                if (GameManager1.score - scoreini >= 100)
                {
                    scoreini += 100;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                break;

            // Unlike the collision case, no sound or waiter is started. The bottle count and the
            // 15-point gain still need GameManager1.pause to be not true.
            case "Bouteille":
                if (GameManager1.pause != true)
                {
                    GameManager1.collectedBottle++;
                    NotificationCenter.DefaultCenter.PostNotification(this, "ScreenBottle");
                    GameManager1.score += scorejeux * pointbouteille;
                    if (GameManager1.score - scoreini >= 100)
                    {
                        scoreini += 100;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                }
                break;
            // freeze is set even inside zoneverte. Outside zoneverte, a "drunk" overlap saves
            // position, may start the "weeh" sound, and costs (3 - 1) × (3 - 1) = 4 points. From 3
            // points that would be -1, which the clamp turns into 0.
            case "drunk":
                //audio drunk
                freeze = true;
                if (zoneverte == false)
                {
                    position = this.transform.position;
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        waiter = true;
                        tempsdentrewaiter = Time.time;
                        tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                    }
                    //everything for the lowering of the points
                    GameManager1.score -= (scorejeux - 1) * (pointreductionprefet - 1);
                    if (GameManager1.score <= 0)
                    {
                        GameManager1.score = 0;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                }
                break;
            // Dorobucci costs no points. It sets freeze and, when no zoneverte, attend, animation
            // or pause blocks it, starts the "weeh" sound with waiter.
            case "Dorobucci":
                freeze = true;
                if (zoneverte == false && !attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                waiter = true;
                tempsdentrewaiter = Time.time;
                tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                }
                break;
            // chaise behaves exactly like Dorobucci: freeze, and the "weeh" sound when nothing
            // blocks it.
            case "chaise":
                freeze = true;
                if (zoneverte == false && !attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                waiter = true;
                tempsdentrewaiter = Time.time;
                tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                }
                break;

            // Outside zoneverte, position is saved. When unpaused, the 6-point penalty applies on
            // every overlap. The "casier" sound plays on the first overlap, and afterwards only
            // when collidea differs from Casier.currentobject.
            case "casier":
                freeze = true;
                if (zoneverte == false)
                {
                position = this.transform.position;
                    if (GameManager1.pause == false)
                    {
                        if (!attend && !GameManager1.animationEnCours)
                        {
                            // First sound: i moves from 0 to 1 and collidea records the object.
                            // From then on, collidea is updated only when the sound plays again.
                            if (i == 0)
                            {
                             waiter = true;
                             tempsdentrewaiter = Time.time;

                             tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("casier");

                             i = 1;
                             collidea = other.gameObject;
                            }
                            else if (collidea != Casier.currentobject)
                            {
                            waiter = true;
                            tempsdentrewaiter = Time.time;
                            tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("casier");
                            collidea = other.gameObject;
                            }

                        }
                        

                        //everything for the lowering of the points
                        GameManager1.score -= (scorejeux - 1) * pointreductionprefet;
                        if (GameManager1.score <= 0)
                        {
                            GameManager1.score = 0;
                        }
                    }
                    // "Score" is posted even when paused, though the score only changed if the
                    // game was unpaused.
                    NotificationCenter.DefaultCenter.PostNotification(this, "Score");                   
                }
            break;
           
            // A "mater" overlap always sets freeze. Outside zoneverte and unpaused, it may start
            // "weeh" and costs (3 - 1) × 3 = 6 points.
            case "mater":
                Debug.Log("mater");
                freeze = true; //all that stuff to lower the points 
               if (zoneverte == false && GameManager1.pause == false)
                {
                    if (!attend && !GameManager1.animationEnCours)
                    {
                        waiter = true;
                        tempsdentrewaiter = Time.time;

                        tempsonwaiter = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("weeh");
                    }
                    

                    //everything for the lowering of the points
                    GameManager1.score -= (scorejeux - 1) * pointreductionmater;
                    if (GameManager1.score <= 0)
                    {
                        GameManager1.score = 0;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                }
                break;
        }

       

        // Letter objects are matched by their clone name, one branch per letter A to Z. Each
        // branch has the same three outcomes: a correct non-final letter, a correct final letter,
        // or a wrong letter. QcmInstantiation.reponse must be non-null, or Contains throws.
        if (other.gameObject.name == "A(Clone)")
        {
            // A letter counts only if it is the answer's letter at the current index, so a
            // repeated letter is accepted at each of its places: in "ABBA" a B hit at index 2 counts.
            if (QcmInstantiation.reponse.Contains("A") && QcmInstantiation.reponse[QcmInstantiation.i] == 'A')
            {
                // The letter is appended to titrequestion1's text. The "sfx_shield" sound and
                // collidelettre start only when attend, an animation and a pause are all off.
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "A";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With longueurreponse 3, correct hits at QcmInstantiation.i 0 and 1 raise it to 1
                // and 2 and hide ActiveLettre.currentobject. The hit at 2 is final, because 2 is
                // not below 3 - 1.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    ActiveLettre.currentobject.SetActive(false);
                    QcmInstantiation.i++;
                }
                else
                {
                    // Final letter: when the game is free, the tick sound and collidelettrefin
                    // start. Otherwise collidelettrefin1 takes the fixed 2-second path. Either
                    // way, Update later posts "acivequestion" and "missionreussidisable".
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                            collidelettrefin = true;
                            tempsdentrecollidelettre = Time.time;
                    tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                            collidelettrefin1 = true;
                            tempsdentrecollidelettre = Time.time;
                    }
                    // Completing an answer also ends zonemifi, so a following "petite1" contact
                    // with an animation running can take the success branch.
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    // The answer pays 50 points and starts zoneverte at entreezoneverte.
                    // QcmInstantiation.i is not changed here.
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true; 
                    entreezoneverte = Time.time;
                    // The rear halo lit by "prefet" is switched off and the front halo on. Update
                    // switches the front one off again when zoneverte ends.
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // Wrong letter: 5 points are taken, but the score never goes below zero, so 7
                // becomes 2 and 4 becomes 0.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5; 
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                // If letters were already accepted, the last one is undone: QcmInstantiation.i
                // goes back by one and the last character of titrequestion1's text is removed. At
                // QcmInstantiation.i 0, only the score drops.
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    Debug.Log("rien1");
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }

        }
        else if (other.gameObject.name == "B(Clone)")
        {
            // Same three outcomes as the A branch, tested for 'B'. With reponse "BAB", a B counts
            // at QcmInstantiation.i 0 and 2 and costs points at 1.
            if (QcmInstantiation.reponse.Contains("B") && QcmInstantiation.reponse[QcmInstantiation.i] == 'B')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "B";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // QcmInstantiation.i is raised before ActiveLettre.currentobject is hidden, the
                // reverse of the A branch. Both happen only for a non-final letter.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1) 
                {
                    QcmInstantiation.i++; 
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // From a score of 12, a wrong B leaves 7. From 5 it leaves 0, the same result as
                // subtracting, because 5 falls in the first test.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "C(Clone)")
        {
            // The test compares chars, so it is case-sensitive: a lowercase 'c' in reponse never
            // matches this "C(Clone)" object.
            if (QcmInstantiation.reponse.Contains("C") && QcmInstantiation.reponse[QcmInstantiation.i] == 'C')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "C";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // For a one-letter answer longueurreponse - 1 is 0, so the very first correct C is
                // already final and ActiveLettre.currentobject is not hidden.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                { 
                    QcmInstantiation.i++;                   
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // With "CA" appended and QcmInstantiation.i at 2, a wrong C takes 5 points, trims
                // the text back to "C" and sets QcmInstantiation.i to 1.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "D(Clone)")
        {
            // Only an object named exactly "D(Clone)" reaches here. A clone made from a clone
            // carries a second "(Clone)" suffix and matches no branch.
            if (QcmInstantiation.reponse.Contains("D") && QcmInstantiation.reponse[QcmInstantiation.i] == 'D')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "D";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // The letter still counts when attend or a pause kept the "sfx_shield" sound from
                // starting above.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong D from a score of 3 gives 0, and "Score" is posted either way, so the
                // label shows the clamped value.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "E(Clone)")
        {
            // Contains alone does not accept the letter. With reponse "BEE", an E at
            // QcmInstantiation.i 0 fails the indexed check and costs 5 points.
            if (QcmInstantiation.reponse.Contains("E") && QcmInstantiation.reponse[QcmInstantiation.i] == 'E')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "E";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With longueurreponse 4, three correct hits bring QcmInstantiation.i from 0 to 3,
                // and the fourth hit, at 3, is final.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // At QcmInstantiation.i 0 nothing is removed from titrequestion1's text, so a
                // wrong first letter only costs points.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "F(Clone)")
        {
            // A final F pays 50: GameManager1.point at 120 becomes 170, and the "Coins" post
            // refreshes both labels.
            if (QcmInstantiation.reponse.Contains("F") && QcmInstantiation.reponse[QcmInstantiation.i] == 'F')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "F";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // ActiveLettre.currentobject is hidden only on a non-final hit. The final hit
                // leaves it as it is.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // The undo removes exactly one character, relying on each accepted letter having
                // appended exactly one.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "G(Clone)")
        {
            // A final G accepted during attend takes collidelettrefin1. Accepted at 33, it has
            // Update post the closing messages on the first unpaused frame at or after 35.
            if (QcmInstantiation.reponse.Contains("G") && QcmInstantiation.reponse[QcmInstantiation.i] == 'G')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "G";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // QcmInstantiation.i must stay below reponse's length for the next hit to index
                // it. This comparison stops raising it at longueurreponse - 1.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 100 and a wrong G give 95. scoreini is not lowered, so with scoreini
                // at 100 the next step still needs a score of 200 or more.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "H(Clone)")
        {

            // The final H sets zoneverte and entreezoneverte together. Another final hit while
            // zoneverte is on restarts the dureezoneverte window from the new time.
            if (QcmInstantiation.reponse.Contains("H") && QcmInstantiation.reponse[QcmInstantiation.i] == 'H')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "H";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With longueurreponse 2, only QcmInstantiation.i 0 advances, and the H at 1
                // completes the answer.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                 
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // Every wrong letter posts "Score" once, even when the clamp left the value at 0.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "I(Clone)")
        {
            // Like every letter branch, this one checks neither gameover nor zoneverte, so letters
            // still count after a fatal hit.
            if (QcmInstantiation.reponse.Contains("I") && QcmInstantiation.reponse[QcmInstantiation.i] == 'I')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "I";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // The advance does not depend on the sound: QcmInstantiation.i moves even while a
                // pause keeps "sfx_shield" from starting.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse -1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // Two wrong letters in a row at QcmInstantiation.i 2 undo two accepted letters and
                // take 10 points, unless the clamp stops the score at 0 first.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
         
        }

        else if (other.gameObject.name == "J(Clone)")
        {
            // The halos are set through reflection on the components named "Halo", so the player
            // and its first child must still have them when the answer completes.
            if (QcmInstantiation.reponse.Contains("J") && QcmInstantiation.reponse[QcmInstantiation.i] == 'J')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "J";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // The "sfx_shield" length stored in tempsonlettre is how long Update waits before
                // posting ResetBackgroundSound for this letter.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // From a score of 6, a wrong J leaves 1, as 6 is above 5.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
         
        }
        else if (other.gameObject.name == "K(Clone)")
        {
            // A final K clears zonemifi only if it was set, posting "DesActiveZoneMifi" once.
            if (QcmInstantiation.reponse.Contains("K") && QcmInstantiation.reponse[QcmInstantiation.i] == 'K')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "K";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // A non-final hit pays nothing. Only the final letter adds 50 to
                // GameManager1.point.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // When QcmInstantiation.i is above 0, titrequestion1's text must hold at least one
                // character, since Remove is called with Length - 1.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "L(Clone)")
        {
            // A final L sets QcmInstantiation.activeint. Update clears it again when zoneverte
            // ends, together with setting activequestion.
            if (QcmInstantiation.reponse.Contains("L") && QcmInstantiation.reponse[QcmInstantiation.i] == 'L')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "L";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // longueurreponse is compared here, not reponse.Length, so the two have to agree
                // for the final hit to land on the last letter.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;                  
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // The penalty is fixed at 5 and does not use scorejeux, unlike the obstacle
                // penalties.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "M(Clone)")
        {
            // tempsdentrecollidelettre is stamped on the final hit and serves both completion
            // flags. A second final hit before Update fires restarts that wait.
            if (QcmInstantiation.reponse.Contains("M") && QcmInstantiation.reponse[QcmInstantiation.i] == 'M')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "M";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With reponse "MAMA" and longueurreponse 4, the M hits at 0 and 2 and the A hit
                // at 1 advance, and the A at 3 is final.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                    
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 20 and a wrong M give 15, and the label updates through the "Score"
                // post.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0) 
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "N(Clone)")
        {
            // A final N while an animation runs skips the tick sound and uses collidelettrefin1,
            // whose 2-second wait ignores GameManager1.animationEnCours.
            if (QcmInstantiation.reponse.Contains("N") && QcmInstantiation.reponse[QcmInstantiation.i] == 'N')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "N";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // The letter was appended before this test, so titrequestion1's text grows by one
                // per accepted letter, the final one included.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong N at QcmInstantiation.i 3 sets it to 2, so the next letter object is
                // tested against reponse[2].
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "O(Clone)")
        {
            // Because && stops at a false Contains, a letter absent from reponse never reads
            // reponse[QcmInstantiation.i].
            if (QcmInstantiation.reponse.Contains("O") && QcmInstantiation.reponse[QcmInstantiation.i] == 'O')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "O";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // Hiding ActiveLettre.currentobject happens after the advance and only between
                // letters, never on the last one.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 9 and a wrong O give 4. A second wrong letter then clamps to 0.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "P(Clone)")
        {
            // A final P adds 50 to GameManager1.point but nothing to GameManager1.score. Letters
            // change the score only on mistakes.
            if (QcmInstantiation.reponse.Contains("P") && QcmInstantiation.reponse[QcmInstantiation.i] == 'P')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "P";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // If the "sfx_shield" sound is still running when the next correct letter arrives,
                // the new letter's values overwrite its start time and length.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                    
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // The undo calls Remove on the whole text with Length - 1, so text ending in "PA"
                // ends in "P" afterwards.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "Q(Clone)")
        {
            // The final Q starts zoneverte, 20 seconds by default. A final hit at 70 keeps "niais"
            // and "bouncer" harmless until the first frame after 90.
            if (QcmInstantiation.reponse.Contains("Q") && QcmInstantiation.reponse[QcmInstantiation.i] == 'Q')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "Q";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With longueurreponse 3, three correct letters append three characters but raise
                // QcmInstantiation.i only twice.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // At a score of 0, a wrong Q keeps 0.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "R(Clone)")
        {
            // The final-letter timers start only when the game is free. The zonemifi, point,
            // zoneverte and halo changes below run in both cases.
            if (QcmInstantiation.reponse.Contains("R") && QcmInstantiation.reponse[QcmInstantiation.i] == 'R')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "R";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // Raising QcmInstantiation.i here decides which char the next letter object must
                // match.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong R at QcmInstantiation.i 1 returns it to 0, so the first letter must be
                // hit again.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "S(Clone)")
        {
            // The chain is else-if, so "S(Clone)" enters this branch and no other.
            if (QcmInstantiation.reponse.Contains("S") && QcmInstantiation.reponse[QcmInstantiation.i] == 'S')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "S";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // For reponse "SOS", the first S advances QcmInstantiation.i to 1, and the last S,
                // at 2, completes the answer.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 50 and a wrong S give 45 and a "Score" post. Mistakes never touch
                // GameManager1.point.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "T(Clone)")
        {
            // The letter's own object is not destroyed here. Only ActiveLettre.currentobject is
            // hidden, on a non-final hit.
            if (QcmInstantiation.reponse.Contains("T") && QcmInstantiation.reponse[QcmInstantiation.i] == 'T')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "T";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // The hit before last leaves QcmInstantiation.i equal to longueurreponse - 1,
                // which makes the next correct hit final.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong T at QcmInstantiation.i 0 logs "rien" and leaves titrequestion1
                // unchanged.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "U(Clone)")
        {
            // Completing the answer with U while zonemifi is on cancels it, so the "petite1"
            // success branch becomes reachable again.
            if (QcmInstantiation.reponse.Contains("U") && QcmInstantiation.reponse[QcmInstantiation.i] == 'U')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "U";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // A doubled letter counts once per position: with reponse "UU", two U hits in a
                // row are both correct.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 8 and a wrong U give 3.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "V(Clone)")
        {
            // A final V during a pause still sets zoneverte and its start time, and Update's end
            // check runs during pauses as long as pausejeux is off.
            if (QcmInstantiation.reponse.Contains("V") && QcmInstantiation.reponse[QcmInstantiation.i] == 'V')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "V";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // Advancing without completing leaves zoneverte, zonemifi and GameManager1.point
                // unchanged.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // The 5-point loss applies even inside zoneverte: mistakes are never absorbed.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "W(Clone)")
        {
            // The final W posts "missionreussie" at once. The matching "missionreussidisable"
            // comes later, from Update.
            if (QcmInstantiation.reponse.Contains("W") && QcmInstantiation.reponse[QcmInstantiation.i] == 'W')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "W";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // A correct W counts only while reponse[QcmInstantiation.i] is 'W'; in "OWL" that
                // is position 1.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong W from a score of 5 gives 0.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "X(Clone)")
        {
            // A final X changes only GameManager1.point and posts no "Score", but the "Coins" post
            // refreshes both labels anyway.
            if (QcmInstantiation.reponse.Contains("X") && QcmInstantiation.reponse[QcmInstantiation.i] == 'X')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "X";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // longueurreponse must not exceed reponse's length, since hits keep indexing
                // reponse with QcmInstantiation.i up to longueurreponse - 1.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 11 and a wrong X give 6.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "Y(Clone)")
        {
            // A final Y starts the "msfx_chrono_gale_tick" sound, and its length, stored in
            // tempsoncollidelettre, is how long collidelettrefin waits.
            if (QcmInstantiation.reponse.Contains("Y") && QcmInstantiation.reponse[QcmInstantiation.i] == 'Y')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "Y";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                {
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // Each non-final hit hides whatever object ActiveLettre.currentobject refers to at
                // that moment.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                  
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A wrong Y when QcmInstantiation.i is 4 drops it to 3 and removes the fourth
                // appended letter.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }
        else if (other.gameObject.name == "Z(Clone)")
        {
            // Last branch of the chain: an object with any other name, such as a coin, passes
            // every name test without effect here.
            if (QcmInstantiation.reponse.Contains("Z") && QcmInstantiation.reponse[QcmInstantiation.i] == 'Z')
            {
                QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString() + "Z";
                if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                { 
                    collidelettre = true;
                    tempsdentrelettre = Time.time;
                    tempsonlettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("sfx_shield");
                }
                // With longueurreponse 5, hits at QcmInstantiation.i 0 to 3 advance and the Z at 4
                // is final.
                if (QcmInstantiation.i < QcmInstantiation.longueurreponse - 1)
                {
                    QcmInstantiation.i++;
                    ActiveLettre.currentobject.SetActive(false);
                   
                }
                else
                {
                    if (!attend && !GameManager1.animationEnCours && GameManager1.pause == false)
                    {
                        collidelettrefin = true;
                        tempsdentrecollidelettre = Time.time;
                        tempsoncollidelettre = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicManager>().PlaySound("msfx_chrono_gale_tick");
                    }
                    else
                    {
                        collidelettrefin1 = true;
                        tempsdentrecollidelettre = Time.time;

                    }
                    if (zonemifi == true)
                    {
                        NotificationCenter.DefaultCenter.PostNotification(this, "DesActiveZoneMifi");
                        zonemifi = false;
                    }
                    NotificationCenter.DefaultCenter.PostNotification(this, "missionreussie");
                    GameManager1.point += 50;
                    NotificationCenter.DefaultCenter.PostNotification(this, "Coins");
                    QcmInstantiation.activeint = true;
                    zoneverte = true;
                    entreezoneverte = Time.time;
                    Component behindHalo = GetComponent("Halo");
                    System.Reflection.PropertyInfo property = behindHalo.GetType().GetProperty("enabled");
                    property.SetValue(behindHalo, false, null);

                    Component frontHalo = transform.GetChild(0).GetComponent("Halo");
                    System.Reflection.PropertyInfo property1 = frontHalo.GetType().GetProperty("enabled");
                    property1.SetValue(frontHalo, true, null);
                }
            }
            else
            {
                // A score of 25 and a wrong Z give 20, and the "Score" post refreshes the label.
                if (GameManager1.score <= 5)
                {
                    GameManager1.score = 0;
                }
                else if (GameManager1.score > 5)
                {
                    GameManager1.score -= 5;
                }
                NotificationCenter.DefaultCenter.PostNotification(this, "Score");
                if (QcmInstantiation.i == 0)
                {
                    Debug.Log("rien");
                }
                else if (QcmInstantiation.i > 0)
                {
                    QcmInstantiation.i--;
                    QcmInstantiation.titrequestion1.text = QcmInstantiation.titrequestion1.text.ToString().Remove(QcmInstantiation.titrequestion1.text.ToString().Length - 1);
                }

            }
        }

    }

    /// <summary>
    /// Plays the clip named "jump" on the legacy Animation component, so the player needs that
    /// component.
    /// </summary>
    public void activateJump()
    {
        GetComponent<Animation>().Play("jump");
    }

    /// <summary>
    /// Called from Update on the left arrow. Its only effect is to clear freeze when
    /// GameManager1.pause is false; it does not move the player.
    /// </summary>
    public void left1()
    {
        if (GameManager1.pause == false)
        {
            freeze = false;
        }
    }

    /// <summary>
    /// Same as left1: either arrow key clears freeze, and the direction is not used here.
    /// </summary>
    public void right1()
    {
        if (GameManager1.pause == false)
        {
            freeze = false;
        }
    }

}
