/*
 * Drives the menu scene and its start-up work. The splash screen leads to the menu, panels open
 * and close by buttons and Escape, links print their addresses, and the loading screen reports
 * progress. Other tests check that a start with the server reachable signs in, creates a player,
 * saves a party still pending, and takes the high score and coin total from the server. Quitting
 * keeps the higher high score and the unsaved coins for a later launch.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheMenu()
    {
        Play.Fresh();
        Play.Run("load splash", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
    }

    [Fact]
    public void PanelsOpenAndCloseByButtonsAndEscapeThenEscapeQuits()
    {
        Play.Fresh();
        // Opening tuto hides TITRE, and backbouton closes it again.
        Play.Run("load scene0", "click Tutoriel tuto");
        Assert.NotNull(Play.Find("tuto"));
        Assert.Null(Play.Find("TITRE"));
        Play.Run("click Tutoriel backbouton");
        Assert.Null(Play.Find("tuto"));
        Play.Run("click Tutoriel biographie");
        Assert.NotNull(Play.Find("Bibliographie"));
        Assert.NotNull(Play.Find("back"));
        // Escape first closes whichever panel is open; only when no panel is open does Escape
        // request quit.
        Play.Run("key Escape");
        Assert.Null(Play.Find("Bibliographie"));
        Play.Run("click Tutoriel tuto", "key Escape");
        Assert.Null(Play.Find("tuto"));
        Assert.NotNull(Play.Find("TITRE"));
        Assert.False(Engine.QuitRequested);
        Play.Run("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ExitGameQuits()
    {
        Play.Fresh();
        Play.Run("load scene0", "click Tutoriel exitgame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ArtistLinksPrintTheirAddresses()
    {
        Play.Fresh();
        string output = Play.Run("load scene0", "click Links FrankoLink1", "click Links FrankoLink2", "click Links FrankoLink3",
            "click Links FrankoLink4", "click Links MahloxLink1", "click Links MahloxLink2");
        // Splitting on "OpenURL http" gives one more part than there are matches, so 7 parts means
        // six links printed.
        Assert.Equal(6, output.Split("OpenURL http").Length - 1);
        Assert.Contains("OpenURL https://www.facebook.com/maahloxlevibeur?ref=br_rs", output);
    }

    [Fact]
    public void LoadingScreenShowsProgressAndLandsInTheScene()
    {
        Play.Fresh();
        Play.Run("load scene0");
        // Progress is 0 % on the click and 50 % after 0.04 seconds, and stage01 is reached after
        // 0.02 more, 0.06 seconds in all.
        string shown = Play.Run("click LoadLevel Loadscenejeuxwithslashscreen", "show");
        Assert.Contains("scene scene0\n", shown);
        Assert.Contains("loadinglevelText: COLLER LA PETITE loading......\nprogressText: Loading Progress 0 %", shown);
        Assert.Contains("progressText: Loading Progress 50 %", Play.Run("wait 0.04", "show"));
        Play.Run("wait 0.02");
        Assert.Equal("stage01", Engine.Scene);
        Play.Run("wait 0.1", "click GameManager1 Loadscenedepartwithslashscreen", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
    }

    [Fact]
    public void SignInCreatesAnUnknownPlayerWithTheKeptNames()
    {
        Play.Fresh();
        Play.Online();
        PlayerPrefs.SetString("iduser", "tfb-jo");
        PlayerPrefs.SetString("first_name", "Jo");
        PlayerPrefs.SetString("last_name", "Bam");
        // At start the kept id and names sign the game in, which fills FBholder.token, and create
        // the player that player/verify then reports as "existant".
        Play.Run("load scene0", "wait 0.2");
        Assert.NotEqual("", FBholder.token);
        Assert.Contains("\"existant\"", Play.Post("player/verify", "{\"player\":{\"idplayer\":\"tfb-jo\"}}"));
        Assert.Contains("tfb-jo", Play.Post("player/getuserid", "{\"user\":{\"name\":\"Jo Bam\"}}"));
    }

    [Fact]
    public void PendingPartyIsSavedAtTheNextStart()
    {
        Play.Fresh();
        Play.Online();
        FBholder.IDuser = "tfb-jo";
        // lastpartysave 0 marks a party not yet saved; the start saves it, sets the mark to 1 and
        // zeroes the kept score.
        PlayerPrefs.SetInt("lastpartysave", 0);
        PlayerPrefs.SetFloat("score", 45);
        PlayerPrefs.SetFloat("lantetor", 30);
        Play.Run("load scene0", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("lastpartysave"));
        Assert.Equal(0, PlayerPrefs.GetFloat("score"));
        Assert.Contains("\"score\":\"45\"", Play.Post("party/getparty", "{\"player\":{\"idplayer\":\"tfb-jo\",\"projet\":\"MOOCOLLERLAPETITE\"}}"));
    }

    [Fact]
    public void ExitGameKeepsThePartyUntilSavedAndQuitKeepsTheHigherHighScore()
    {
        Play.Fresh();
        PlayerPrefs.SetString("iduser", "tfb-jo");
        Play.Run("load scene0", "wait 0.2");
        // Offline, exitgame keeps the higher of HighScore 50 and actualscore 70, that is 70, and
        // keeps Player_mark 20 as lantetor; a later launch online then saves that party.
        FBholder.Player_mark = 20;
        FBholder.actualscore = 70;
        PlayerPrefs.SetFloat("HighScore", 50);
        Play.Run("click FBholder exitgame", "wait 0.1");
        Assert.True(Engine.QuitRequested);
        Assert.Equal(70, PlayerPrefs.GetFloat("HighScore"));
        Assert.Equal(20, PlayerPrefs.GetFloat("lantetor"));
        Play.Launch();
        Play.Online();
        Play.Run("load scene0", "wait 0.2");
        Assert.Contains("\"lantetor\":\"20\"", Play.Post("party/getparty", "{\"player\":{\"idplayer\":\"tfb-jo\",\"projet\":\"MOOCOLLERLAPETITE\"}}"));
    }

    [Fact]
    public void HighScoreAndTotalComeFromTheServer()
    {
        Play.Fresh();
        Play.Online();
        // Two saved parties give a high score of 120, the larger score, and a total of 40 + 25 =
        // 65 coins.
        Play.Post("party/save", "{\"player\":{\"idplayer\":\"tfb-jo\",\"projet\":\"MOOCOLLERLAPETITE\",\"score\":\"120\",\"lantetor\":\"40\"}}");
        Play.Post("party/save", "{\"player\":{\"idplayer\":\"tfb-jo\",\"projet\":\"MOOCOLLERLAPETITE\",\"score\":\"80\",\"lantetor\":\"25\"}}");
        PlayerPrefs.SetString("iduser", "tfb-jo");
        Play.Run("load scene0", "wait 0.2");
        Assert.Equal(120, PlayerPrefs.GetFloat("HighScore"));
        Assert.Equal(120, FBholder.highscore);
        Assert.Equal(65, FBholder.total_lantetor);
    }
}
