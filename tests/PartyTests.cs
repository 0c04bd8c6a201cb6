/*
 * Checks when a played stage01 party reaches the server through Back, Escape, replay and exitgame.
 * Scored loads the stage and sets GameManager1's static score and point directly. Parties reads
 * back what the server holds for tfb-jo. A saved party sets lastpartysave to 1 and zeroes the kept
 * score. A party that is not saved stays in PlayerPrefs, and the menu still loads.
 */
using UnityEngine;
using Xunit;

public class PartyTests
{
    static string Parties() => Play.Post("party/getparty", "{\"player\":{\"idplayer\":\"tfb-jo\",\"projet\":\"MOOCOLLERLAPETITE\"}}");

    /// <summary>
    /// score is sent as the party's score and point as its lantetor, as the assertions below show.
    /// </summary>
    static void Scored(int score, int point)
    {
        Play.Run("load stage01");
        GameManager1.score = score;
        GameManager1.point = point;
    }

    [Fact]
    public void BackAndEscapeSaveThePartyAndReturnToTheMenu()
    {
        Play.Fresh();
        Play.Online();
        FBholder.IDuser = "tfb-jo";
        Scored(45, 30);
        Play.Run("click GameManager1 Back", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("lastpartysave"));
        Assert.Equal(0, PlayerPrefs.GetFloat("score"));
        Assert.Contains("{\"score\":\"45\",\"lantetor\":\"30\"", Parties());
        Scored(12, 10);
        // Escape in the stage saves and returns just as the Back button does.
        Play.Run("key Escape", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
        Assert.Contains("{\"score\":\"12\",\"lantetor\":\"10\"", Parties());
    }

    [Fact]
    public void ReplaySavesAndReloadsTheStage()
    {
        Play.Fresh();
        Play.Online();
        FBholder.IDuser = "tfb-jo";
        Scored(45, 30);
        // Replay calls Loadscenejeux directly, which saves the party and reloads stage01 with the
        // score back at 0.
        Play.Get<LoadLevel>("LoadLevel").Loadscenejeux();
        Play.Run("wait 0.1");
        Assert.Equal("stage01", Engine.Scene);
        Assert.Equal(0, GameManager1.score);
        Assert.Contains("\"score\":\"45\"", Parties());
    }

    [Fact]
    public void WithNothingToSaveTheMenuLoadsAtOnce()
    {
        Play.Fresh();
        // Offline with a score and points of 0 there is nothing to send, and the menu still loads.
        Scored(0, 0);
        Play.Run("click GameManager1 Back", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
    }

    [Fact]
    public void UnsavedPartyStaysInPlayerPrefsAndTheMenuStillLoads()
    {
        Play.Fresh();
        FBholder.IDuser = "tfb-jo";
        Scored(45, 30);
        Play.Run("click GameManager1 Back", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("lastpartysave"));
        Assert.Equal(45, PlayerPrefs.GetFloat("score"));
        Assert.Equal(30, PlayerPrefs.GetFloat("lantetor"));
        // The kept party goes to the server when exitgame runs with the server reachable.
        Play.Online();
        Play.Run("click FBholder exitgame");
        Assert.Contains("\"lantetor\":\"30\"", Parties());
    }

    [Fact]
    public void RefusedPartyStaysInPlayerPrefs()
    {
        Play.Fresh();
        Play.Online();
        // IDuser is left empty by Launch here, so the save does not succeed and the party stays
        // kept.
        Scored(45, 30);
        Play.Run("click GameManager1 Back", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("lastpartysave"));
        Assert.Equal(45, PlayerPrefs.GetFloat("score"));
    }
}
