/*
 * Drives the Facebook part of the menu through the game's FBholder object, with the FB stub and,
 * after Play.Online, the test server. Login loads scene0, lets its start work finish, clicks
 * FBlogin and waits again. The tests check what logging in shows and keeps in PlayerPrefs, how
 * high scores move between PlayerPrefs and Facebook scores, sharing, invitation rewards at a later
 * start, the leaderboard and opening the exchange scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FacebookTests
{
    /// <summary>
    /// The 0.2-second waits let the scene's start requests and the login's follow-up requests
    /// finish before the next step.
    /// </summary>
    static string Login() => Play.Run("load scene0", "wait 0.2", "click FBholder FBlogin", "wait 0.2");

    [Fact]
    public void LoginOpensTheMenusAndKeepsThePlayer()
    {
        Play.Fresh();
        Play.Online();
        Login();
        Assert.Null(Play.Find("login"));
        foreach (string button in new[] { "share", "invite", "lantetor", "fbleaderbord" })
            Assert.True(Play.Get<Button>(button).interactable);
        Assert.NotNull(Play.Get<Image>("avatar").sprite);
        Assert.Equal("Hi Amina", Play.Text("username"));
        Assert.Equal("tfb-amina", FBholder.IDuser);
        // The player id is also kept in PlayerPrefs, which is what a later launch reads back.
        Assert.Equal("tfb-amina", PlayerPrefs.GetString("iduser"));
        Assert.Equal("Ekane", PlayerPrefs.GetString("last_name"));
        Assert.Contains("tfb-amina", Play.Post("player/getuserid", "{\"user\":{\"name\":\"Amina Ekane\"}}"));
    }

    [Fact]
    public void ChangedNameIsSentToTheServer()
    {
        Play.Fresh();
        Play.Online();
        Login();
        // Launch keeps PlayerPrefs and the server, so the second login is by a known player whose
        // Facebook name has changed from Amina to Aminata.
        Play.Launch();
        FB.Account = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText("Facebook/account.json").Replace("Amina", "Aminata")).AsObject();
        Login();
        Assert.Equal("Aminata", PlayerPrefs.GetString("first_name"));
        Assert.Contains("tfb-amina", Play.Post("player/getuserid", "{\"user\":{\"name\":\"Aminata Ekane\"}}"));
    }

    [Fact]
    public void OfflineLoginOnlySaysSo()
    {
        Play.Fresh();
        Login();
        // Fresh leaves the game offline, so the login panel stays and FB reports no login.
        Assert.Equal("Sorry there is no internet connection", Play.Text("connect"));
        Assert.NotNull(Play.Find("login"));
        Assert.False(FB.IsLoggedIn);
    }

    [Fact]
    public void HigherLocalHighScoreIsOwedUntilPostedToFacebook()
    {
        Play.Fresh();
        Play.Online();
        PlayerPrefs.SetFloat("HighScore", 90);
        Play.Run("load scene0", "wait 0.2");
        // A kept HighScore not yet posted is marked as owed with HighScoreSaved 1, and logging in
        // posts it to Facebook's scores and clears the mark.
        Assert.Equal(1, PlayerPrefs.GetInt("HighScoreSaved"));
        Play.Run("click FBholder FBlogin", "wait 0.2");
        Assert.Equal(0, PlayerPrefs.GetInt("HighScoreSaved"));
        string scores = null;
        FB.API("app/scores", Facebook.HttpMethod.GET, r => scores = r.Text);
        Assert.Contains("\"score\":90", scores);
    }

    [Fact]
    public void HigherFacebookScoreBecomesTheHighScore()
    {
        Play.Fresh();
        Play.Online();
        Login();
        PlayerPrefs.SetFloat("HighScore", 150);
        // setscore posts 150 to Facebook; the local value is then lowered to 10, and the next
        // start raises it back to the Facebook score.
        Play.Get<FBholder>("FBholder").setscore();
        PlayerPrefs.SetFloat("HighScore", 10);
        Play.Run("load scene0", "wait 0.2");
        Assert.Equal(150, PlayerPrefs.GetFloat("HighScore"));
    }

    [Fact]
    public void ShareWithFriendsPostsTheHighScore()
    {
        Play.Fresh();
        PlayerPrefs.SetFloat("HighScore", 90);
        Play.Run("load scene0");
        // timeScale is set to 0 to show that sharing sets it back to 1.
        Time.timeScale = 0;
        string output = Play.Run("click FBholder ShareWithfriends");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Feed: My High Score is 90 essayez de battre mon score sur coller la petite! https://apps.facebook.com/moocollerlapetite", output);
    }

    [Fact]
    public void InvitedFriendRewardsTheInviterAtItsNextStart()
    {
        Play.Fresh();
        Play.Online();
        Login();
        Play.Run("click FBholder Invitefriends", "wait 0.2");
        Play.Launch();
        // Clearing PlayerPrefs after the new launch makes this start like a fresh install with no
        // idusers; only once idusers holds 100002 does the start record the reward for the inviter
        // and set getiswasInvited.
        PlayerPrefs.DeleteAll();
        Play.Run("load scene0", "wait 0.2");
        Assert.Equal(0, PlayerPrefs.GetInt("getiswasInvited"));
        PlayerPrefs.SetString("idusers", "100002");
        Play.Run("load scene0", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("getiswasInvited"));
        string rewards = Play.Post("Transaction/getInvitationLantetor", "{\"id\":\"tfb-amina\"}");
        Assert.Contains("\"player_name\":\"100002\",\"lantetor\":\"50\"", rewards);
        Assert.DoesNotContain("100003", rewards);
    }

    [Fact]
    public void LeaderboardListsKnownPlayersWithTheirHighScoreAndBackEmptiesIt()
    {
        Play.Fresh();
        Play.Online();
        Play.Post("player/create", "{\"player\":{\"idplayer\":\"tfb-paul\",\"first_name\":\"Paul\",\"last_name\":\"Mbarga\",\"name\":\"Paul Mbarga\"}}");
        Play.Post("party/save", "{\"player\":{\"idplayer\":\"tfb-paul\",\"projet\":\"MOOCOLLERLAPETITE\",\"score\":\"33\",\"lantetor\":\"5\"}}");
        Login();
        Play.Run("click FBholder leaderboard", "wait 0.2");
        // Two rows appear, for Amina and Paul, who both exist on the server; Amina shows 0 because
        // she has no saved party.
        Assert.Equal(2, Play.Rows("content"));
        string shown = Play.Run("show");
        Assert.Contains("name: Amina Ekane\nscore: 0", shown);
        Assert.Contains("name: Paul Mbarga\nscore: 33", shown);
        Assert.DoesNotContain("Rose", shown);
        // back removes the leaderboard object, and reopening it without a wait shows 0 rows.
        Play.Run("click FBholder back");
        Assert.Null(Play.Find("leaderboard"));
        Play.Run("click FBholder leaderboard");
        Assert.Equal(0, Play.Rows("content"));
    }

    [Fact]
    public void StartLantetorOpensTheExchangeOnlineOrNot()
    {
        Play.Fresh();
        // The exchange scene opens both offline and, after Online, with the server.
        Play.Run("load scene0", "wait 0.2", "click FBholder startlantetor", "wait 0.2");
        Assert.Equal("lantetor", Engine.Scene);
        Play.Online();
        Play.Run("load scene0", "wait 0.2", "click FBholder startlantetor", "wait 0.2");
        Assert.Equal("lantetor", Engine.Scene);
    }
}
