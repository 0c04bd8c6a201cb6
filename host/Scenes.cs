// The engine's scenes, built in code: scene files are engine assets and are not written here.
// Each scene holds the objects that the scripts look up, named as the scripts name them.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Pairs each scene name that load accepts with the method that builds it: scene0 with the
        // menu, stage01 with the level, and lantetor with the coin exchange.
        Engine.Register("splash", Splash);
        Engine.Register("scene0", Menu);
        Engine.Register("stage01", Stage);
        Engine.Register("lantetor", Exchange);
    }

    /// <summary>
    /// Every object gets a tag, Untagged unless one is given, and stays at the root when no parent
    /// is passed.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent);
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

    static Text Label(string name, Transform parent = null, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// The children are empty objects, so a script or a click path such as leaderboard/content can
    /// find them by name under the panel.
    /// </summary>
    static GameObject Panel(string name, params string[] children)
    {
        GameObject panel = Obj(name);
        foreach (string child in children) Obj(child, panel.transform);
        return panel;
    }

    static GameObject Button(string name, Transform parent = null)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Image>();
        g.AddComponent<UnityEngine.UI.Button>();
        return g;
    }

    /// <summary>
    /// Returns the object it deactivated, so a builder can hide and store it in one expression, as
    /// Exchange does for its panels.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // The loading screen that Loader shows: background, titles, and the bar with the tagged progress objects.
    static GameObject LoadingScreen()
    {
        // Menu, Stage and Exchange each build their own copy, and the Loader object returned here
        // is the one handed to that scene's loader fields.
        Loader loader = Add<Loader>("Loader");
        loader.background = Obj("background");
        loader.background.AddComponent<Image>();
        loader.levelText = Obj("levelText");
        loader.loadinglevelText = Label("loadinglevelText", loader.levelText.transform).gameObject;
        loader.loadingBar = Obj("loadingBar");
        Obj("progressBar", loader.loadingBar.transform, "progressBar").AddComponent<Image>();
        Label("progressText", loader.loadingBar.transform).tag = "text";
        return loader.gameObject;
    }

    static void Splash()
    {
        LoadWaiting waiting = Add<LoadWaiting>("LoadWaiting");
        waiting.loadbar = Add<Image>("loadbar");
        // The bar starts empty.
        waiting.loadbar.fillAmount = 0;
    }

    static void Menu()
    {
        Obj("tuto");
        Label("TITRE", null, "COLLER LA PETITE");
        Button("back");
        Obj("Bibliographie");
        Obj("Tutoriel").AddComponent<Tutoriel>();
        Obj("Links").AddComponent<Links>();
        GameObject loader = LoadingScreen();
        Add<LoadLevel>("LoadLevel").loader = loader;
        GameObject leaderboard = Panel("leaderboard", "content");
        Button("backleaderboard", leaderboard.transform);
        // The leaderboard panel starts inactive, with its back button inside it.
        Hidden(leaderboard);

        GameObject row = Obj("leaderboardelement");
        elementlearder elt = row.AddComponent<elementlearder>();
        elt.image1 = Add<Image>("image1", row.transform);
        elt.name = Label("name", row.transform);
        elt.score = Label("score", row.transform);
        elt.image2 = Add<Image>("image2", row.transform);
        // The row is registered with Engine.Prefab, and FBholder is later given the row object
        // itself rather than what that call returns.
        Engine.Prefab(row);

        FBholder fb = Add<FBholder>("FBholder");
        fb.FBLogIn = Button("login");
        fb.loader = loader;
        fb.FBUserName = Label("username").gameObject;
        fb.FBUserAvatar = Add<Image>("avatar").gameObject;
        fb.FBshare = Button("share");
        fb.FBinvited = Button("invite");
        fb.lantetor = Button("lantetor");
        fb.fbleaderbord = Button("fbleaderbord");
        fb.panel = leaderboard;
        fb.leaderboardelement = row;
        fb.connect = Label("connect");
    }

    /// <summary>
    /// Mono clips at 44100 samples a second, truncated to whole samples: 1.5 seconds gives 66150
    /// samples and 0.5 gives 22050.
    /// </summary>
    static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

    static void Stage()
    {
        GameObject loader = LoadingScreen();
        // The Player tag is what Host's touch and bump commands and Touchable look up.
        GameObject player = Obj("Player", null, "Player");
        Obj("front", player.transform).AddComponent<Halo>();
        player.AddComponent<Halo>();
        player.AddComponent<Animation>();
        player.AddComponent<Collider>();
        PlayerControl control = player.AddComponent<PlayerControl>();
        control.textcoins = Label("textcoins");
        control.textscore = Label("textscore");
        control.texteinterdit = Label("texteinterdit");
        Obj("GameManager").AddComponent<InfiniteRunner.Game.GameManager>();

        GameManager1 manager = Add<GameManager1>("GameManager1");
        manager.textepourRecupererLapetite = Label("textepourRecupererLapetite");
        manager.play = Button("play").GetComponent<UnityEngine.UI.Button>();
        manager.spriteplay = new Sprite { name = "play" };
        manager.spritepause = new Sprite { name = "pause" };
        // The play button first shows the pause sprite.
        manager.play.image.sprite = manager.spritepause;
        manager.loader = loader;

        GameObject music = Obj("MusicPlayer", null, "MusicPlayer");
        // Three sources are added; GetComponents returns them in the order they were added, so
        // soundSource is the third, at index 2.
        for (int i = 0; i < 3; i++) music.AddComponent<AudioSource>();
        MusicManager mm = music.AddComponent<MusicManager>();
        mm.soundSource = music.GetComponents<AudioSource>()[2];
        mm.backgroundplayList = new[] { new AudioMixerSnapshot { name = "background0" }, new AudioMixerSnapshot { name = "background1" } };
        // Playback starts on the first of the two background snapshots.
        mm.actualPlaying = mm.backgroundplayList[0];
        mm.FadePlaying = new AudioMixerSnapshot { name = "fade" };
        mm.soundList = new[]
        {
            Clip("recupere", 2), Clip("weeh", 1.5f), Clip("waiter", 2), Clip("msfx_explosion_3_bell", 1),
            Clip("Et Maintenant colle la patite", 3), Clip("zone mifi", 2.5f), Clip("attends_mon_signal", 2),
            Clip("casier", 1), Clip("sfx_shield", 0.5f), Clip("msfx_chrono_gale_tick", 1), Clip("msfx_shield_bell", 1.5f),
        };

        Label("titrequestion", Obj("question").transform);
        QcmInstantiation qcm = Add<QcmInstantiation>("QcmInstantiation");
        // This lookup depends on the label above being created first, since GameObject.Find only
        // sees objects already in the scene.
        qcm.titrequestion = GameObject.Find("titrequestion").GetComponent<Text>();

        GameObject camera = Obj("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        // The camera follows the player from (0, 5, -10) and is tagged MainCamera.
        camera.AddComponent<SmoothFollow>().target = player.transform;
        camera.transform.position = new Vector3(0, 5, -10);
        Obj("BloodFiller").AddComponent<Image>().gameObject.AddComponent<BloodFiller>();
        Obj("pub").AddComponent<pub>();
        Add<LoadLevel>("LoadLevel").loader = loader;
        Obj("TTIPanel").AddComponent<CanvasGroup>();

        // The level's actors.
        Obj("obstacleleft").AddComponent<obstacleleft>();
        Obj("obstacleright").AddComponent<obstacleright>();
        // The scene's niais sits at (3, 0, -4). A niais prefab of the same name is also registered
        // below, and Touchable prefers the scene object when both exist.
        Obj("niais", null, "niais").AddComponent<niais>().transform.position = new Vector3(3, 0, -4);
        Obj("petite").AddComponent<Animator>().gameObject.AddComponent<DancepourLapetite>();
        Obj("light").AddComponent<RotateLight>().transform.position = new Vector3(0, 10, 0);
        GameObject decor = Obj("decor");
        decor.AddComponent<MeshCollider>().bounds.size = new Vector3(4, 3, 20);
        decor.AddComponent<Getbounds>();
        GameObject shown = Obj("destroyy");
        Obj("zone", shown.transform);
        shown.AddComponent<destroyy>();

        // Touchable prefabs, named after their tag.
        Prefab("coins");
        // As with coins, each prefab gets its own name as its tag plus a Collider, and the listed
        // types are added after that.
        Prefab("petite1", typeof(Animator), typeof(Collidepetite1));
        Prefab("goodies");
        Prefab("Bouteille", typeof(Animator), typeof(Waiter));
        Prefab("drunk", typeof(AudioSource), typeof(Drunk));
        Prefab("Dorobucci");
        Prefab("chaise");
        Prefab("casier", typeof(Casier));
        Prefab("mater", typeof(Animator), typeof(mater));
        Prefab("bouncer", typeof(Animator), typeof(Bouncer));
        Prefab("niais", typeof(niais));
        Instantiateprefet spawner = Add<Instantiateprefet>("prefetspawner");
        // The prefet prefab is registered and is also the spawner's only entry.
        spawner.prefabinst = new[] { Prefab("prefet") };
        Prefab("wall").layer = 10;
        // Letters A to Z give 26 prefabs. The tag each one takes from its name is then replaced by
        // lettre, so touch Q still finds prefab Q by name while all the letters share one tag.
        for (char c = 'A'; c <= 'Z'; c++) Prefab(c.ToString(), typeof(ActiveLettre)).tag = "lettre";
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject g = Obj(name, null, name);
        // The Collider is added before the requested types, so every prefab has one.
        g.AddComponent<Collider>();
        foreach (Type t in components) g.AddComponent(t);
        return Engine.Prefab(g);
    }

    static GameObject Row<T>(string name, params string[] texts) where T : Component
    {
        GameObject row = Obj(name);
        T elt = row.AddComponent<T>();
        // Each listed name becomes a child label and is stored by reflection in T's public field
        // of that name; Row<eltparty>(..., "score", "coins", "date") yields three labels, held in
        // score, coins and date. A name with no public field makes GetField return null, and
        // SetValue then throws.
        foreach (string field in texts) typeof(T).GetField(field).SetValue(elt, Label(field, row.transform));
        return Engine.Prefab(row);
    }

    static void Exchange()
    {
        GameObject loader = LoadingScreen();
        lantetor exchange = Add<lantetor>("lantetor");
        exchange.loader = loader;
        exchange.bestscore = Label("bestscore");
        exchange.totalcoins = Label("totalcoins");
        // The exchange screen's panels all start hidden, each holding a differently named content
        // child, from content to content4.
        exchange.askshare = Hidden(Panel("askshare", "content"));
        exchange.waitforreplybt = Hidden(Panel("waitforreply", "content1"));
        exchange.partypanel = Hidden(Panel("partypanel", "content2"));
        exchange.receivpanel = Hidden(Panel("receivpanel", "content3"));
        GameObject requests = Panel("panelrequest", "content4");
        // The title label goes under the request panel before that panel is hidden.
        exchange.title = Label("title", requests.transform);
        exchange.panelrequest = Hidden(requests);

        GameObject board = Row<eltcoins>("boardelement", "name", "id", "endmessage");
        eltcoins coins = board.GetComponent<eltcoins>();
        coins.image = Add<Image>("image", board.transform);
        coins.ask = Button("ask", board.transform).GetComponent<UnityEngine.UI.Button>();
        coins.share = Button("share", board.transform).GetComponent<UnityEngine.UI.Button>();
        // sendask and sendshare start hidden, while ask and share stay visible.
        coins.sendask = Hidden(Button("sendask", board.transform)).GetComponent<UnityEngine.UI.Button>();
        coins.sendshare = Hidden(Button("sendshare", board.transform)).GetComponent<UnityEngine.UI.Button>();
        // The coin amount is an InputField on an inactive child.
        coins.coins = Hidden(Obj("coins", board.transform)).AddComponent<InputField>();
        // Row made endmessage as an active label; it is hidden here afterwards.
        coins.endmessage.gameObject.SetActive(false);
        exchange.boardelement = board;

        GameObject reply = Row<eltreply>("boardelementreply", "name", "id", "coins", "date");
        eltreply r = reply.GetComponent<eltreply>();
        r.image = Add<Image>("image", reply.transform);
        r.accept = Button("accept", reply.transform).GetComponent<UnityEngine.UI.Button>();
        r.refuse = Button("refuse", reply.transform).GetComponent<UnityEngine.UI.Button>();
        exchange.boardelementreply = reply;
        // The remaining three row kinds need no extra parts, so Row's result goes straight into
        // the field.
        exchange.boardelementparty = Row<eltparty>("boardelementparty", "score", "coins", "date");
        exchange.boardelementreceived = Row<reciving>("boardelementreceived", "name", "coins", "date");
        exchange.request = Row<requestwaiting>("request", "name", "coins", "date");
    }
}
