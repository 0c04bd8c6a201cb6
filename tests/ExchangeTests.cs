/*
 * Drives the lantetor coin exchange scene against the server that Play.Online starts. Open
 * prepares a logged-in player known to the server. Each test then clicks, presses or types through
 * Play.Run and reads back both the rows the scene built and the server's records. Transfer writes
 * records straight to the server, and Transfers reads them back by sender and state. The short
 * waits after clicks let the scene's requests finish and their rows appear before anything is
 * counted.
 */
using UnityEngine;
using Xunit;

public class ExchangeTests
{
    /// <summary>
    /// This is valid only once the lantetor scene is loaded, because Play.Get uses whatever
    /// GameObject.Find returns without checking it.
    /// </summary>
    static lantetor Exchange => Play.Get<lantetor>("lantetor");

    /// <summary>
    /// The JSON is built by plain concatenation with no escaping, so from and etat must not contain
    /// quotes. The result is the server's answer text, which holds "empty" when nothing matches.
    /// </summary>
    static string Transfers(string from, string etat) => Play.Post("Transaction/getTransfertFromPlayer", "{\"id\":\"" + from + "\",\"etat\":\"" + etat + "\"}");

    /// <summary>
    /// from is sent as idplayer and to as iddebiteur, and the coin count goes as a string; for
    /// example, coins 15 gives "lantetor":"15".
    /// </summary>
    static void Transfer(string from, string to, string operation, int coins) =>
        Play.Post("Transaction/savetransfert", "{\"player\":{\"idplayer\":\"" + from + "\",\"iddebiteur\":\"" + to + "\",\"projet\":\"MOOCOLLERLAPETITE\",\"operation\":\"" + operation + "\",\"lantetor\":\"" + coins + "\"}}");

    // Amina, logged in and known to the server, with Paul as a known friend; Rose is unknown.
    static void Open()
    {
        Play.Fresh();
        // Online has to come before the posts below, because it starts the server and sets the
        // token that Post appends to every route.
        Play.Online();
        FB.Login("", r => { });
        FBholder.IDuser = "tfb-amina";
        Play.Post("player/create", "{\"player\":{\"idplayer\":\"tfb-amina\",\"first_name\":\"Amina\",\"last_name\":\"Ekane\",\"name\":\"Amina Ekane\"}}");
        Play.Post("player/create", "{\"player\":{\"idplayer\":\"tfb-paul\",\"first_name\":\"Paul\",\"last_name\":\"Mbarga\",\"name\":\"Paul Mbarga\"}}");
        Play.Run("load lantetor");
    }

    [Fact]
    public void OpeningShowsBestScoreAndTotal()
    {
        Play.Fresh();
        // These are set after Fresh, which zeroes them, and before the load that displays them.
        FBholder.highscore = 120;
        FBholder.total_lantetor = 65;
        string shown = Play.Run("load lantetor", "show");
        Assert.Contains("bestscore: MY BEST SCORE: 120", shown);
        Assert.Contains("totalcoins: TOTAL LANTETOR: 65", shown);
    }

    [Fact]
    public void FriendsCanBeAskedOrGivenCoinsButNotAnEmptyAmount()
    {
        Open();
        string shown = Play.Run("click lantetor eltboard", "wait 0.1", "show");
        // Rows are the children of the content object: only Paul, whom the server knows, gets one.
        Assert.Equal(1, Play.Rows("content"));
        Assert.Contains("Paul Mbarga", shown);
        Assert.DoesNotContain("Rose Ngo", shown);
        eltcoins row = Play.Find("content").transform.GetChild(0).GetComponent<eltcoins>();
        Assert.Equal("tfb-paul", row.id.text);
        // Pressing ask reveals the row's coins field and its sendask button.
        Play.Run("press content/0/ask");
        Assert.True(row.sendask.gameObject.activeSelf && row.coins.gameObject.activeSelf);
        // With the coins field empty, the row shows a red message and nothing reaches the server,
        // as the "empty" answer below shows.
        Play.Run("press content/0/sendask");
        Assert.Equal("you need to enter coins!!!!", row.endmessage.text);
        Assert.Equal(Color.red, row.endmessage.color);
        Assert.Contains("empty", Transfers("tfb-amina", "WAITING"));
        Play.Run("type content/0/coins 25", "press content/0/sendask");
        Assert.Contains("{\"player_name\":\"Paul Mbarga\",\"lantetor\":\"25\"", Transfers("tfb-amina", "WAITING"));
        // A share goes straight to the DONE state, while an ask stays WAITING.
        Play.Run("press content/0/share", "type content/0/coins 10", "press content/0/sendshare");
        Assert.Contains("{\"player_name\":\"Paul Mbarga\",\"lantetor\":\"10\"", Transfers("tfb-amina", "DONE"));
    }

    [Fact]
    public void RequestsToMeAreListedThenAcceptedOrRefused()
    {
        Open();
        // Paul sends two requests to Amina, first for 15 coins and then for 5.
        Transfer("tfb-paul", "tfb-amina", "TRANSFERT", 15);
        Transfer("tfb-paul", "tfb-amina", "TRANSFERT", 5);
        string shown = Play.Run("click lantetor waitforreply", "wait 0.1", "show");
        Assert.Equal(2, Play.Rows("content1"));
        // The first row is the request for 15, and it shows id 1.
        Assert.Contains("name: Paul Mbarga\nid: 1\ncoins: ASKING FOR 15 LANTETOR\ndate: 2", shown);
        // Accepting removes the row and stores the request as DONE; refusing the remaining one
        // stores it as REFUSE, and both are read back under Paul's id.
        Play.Run("press content1/0/accept");
        Assert.Equal(1, Play.Rows("content1"));
        Play.Run("press content1/0/refuse", "wait 0.1");
        Assert.Equal(0, Play.Rows("content1"));
        Assert.Contains("\"lantetor\":\"15\"", Transfers("tfb-paul", "DONE"));
        Assert.Contains("\"lantetor\":\"5\"", Transfers("tfb-paul", "REFUSE"));
    }

    [Fact]
    public void MyRequestsAreListedByState()
    {
        Open();
        Transfer("tfb-amina", "tfb-paul", "TRANSFERT", 7);
        // A TRANSFERT is listed under WAITING, while a DON is listed under DONE, and nothing is
        // listed under REFUSE.
        Transfer("tfb-amina", "tfb-paul", "DON", 9);
        Play.Run("click lantetor ask WAITING", "wait 0.1");
        Assert.Equal("Transfert request waiting", Play.Text("title"));
        Assert.Equal(1, Play.Rows("content4"));
        Assert.Equal("7", Play.Find("content4").transform.GetChild(0).GetComponent<requestwaiting>().coins.text);
        // backrequest empties content4 before each new ask, so each list holds only the rows of
        // its own state.
        Play.Run("click lantetor backrequest", "click lantetor ask DONE", "wait 0.1");
        Assert.Equal("Transfert request done", Play.Text("title"));
        Assert.Equal("9", Play.Find("content4").transform.GetChild(0).GetComponent<requestwaiting>().coins.text);
        Play.Run("click lantetor backrequest", "click lantetor ask REFUSE", "wait 0.1");
        Assert.Equal("Transfert request refuse", Play.Text("title"));
        Assert.Equal(0, Play.Rows("content4"));
    }

    [Fact]
    public void PartiesAndInvitationRewardsAreListed()
    {
        Open();
        Play.Post("party/save", "{\"player\":{\"idplayer\":\"tfb-amina\",\"projet\":\"MOOCOLLERLAPETITE\",\"score\":\"45\",\"lantetor\":\"30\"}}");
        Play.Post("Invited/create", "{\"player\":{\"idplayer\":\"tfb-amina\",\"id_player_invited\":\"100002\",\"projet\":\"MOOCOLLERLAPETITE\"}}");
        // This posts the invited player's reward of 50, which the invitation panel then lists
        // under that player's id.
        Play.Post("Invited/getPlayer", "{\"player\":{\"id_player_invited\":\"100002\",\"lantetor\":\"50\"}}");
        string shown = Play.Run("click lantetor getparty", "click lantetor invitation", "wait 0.1", "show");
        Assert.Equal(1, Play.Rows("content2"));
        Assert.Contains("score: 45\ncoins: 30\ndate: ", shown);
        Assert.Equal(1, Play.Rows("content3"));
        Assert.Contains("name: 100002\ncoins: 50\ndate: ", shown);
    }

    [Fact]
    public void BackButtonsEmptyAndHideTheirPanelsAndBackMenuReturns()
    {
        Open();
        Transfer("tfb-paul", "tfb-amina", "TRANSFERT", 15);
        Transfer("tfb-amina", "tfb-paul", "TRANSFERT", 7);
        Play.Post("party/save", "{\"player\":{\"idplayer\":\"tfb-amina\",\"projet\":\"MOOCOLLERLAPETITE\",\"score\":\"45\",\"lantetor\":\"30\"}}");
        Play.Post("Invited/create", "{\"player\":{\"idplayer\":\"tfb-amina\",\"id_player_invited\":\"100002\",\"projet\":\"MOOCOLLERLAPETITE\"}}");
        Play.Post("Invited/getPlayer", "{\"player\":{\"id_player_invited\":\"100002\",\"lantetor\":\"50\"}}");
        // All five panels are opened at once; each panel's first child holds the rows it built.
        Play.Run("click lantetor eltboard", "click lantetor waitforreply", "click lantetor getparty", "click lantetor invitation", "click lantetor ask WAITING", "wait 0.1");
        // The order of this array matches the order of the back buttons pressed below.
        GameObject[] panels = { Exchange.askshare, Exchange.waitforreplybt, Exchange.partypanel, Exchange.receivpanel, Exchange.panelrequest };
        foreach (GameObject panel in panels) Assert.Equal(1, panel.transform.GetChild(0).childCount);
        // Each back button hides its panel and destroys its rows, leaving a child count of 0.
        Play.Run("click lantetor back", "click lantetor backreply", "click lantetor backparty", "click lantetor backreceiv", "click lantetor backrequest");
        foreach (GameObject panel in panels)
        {
            Assert.False(panel.activeSelf);
            Assert.Equal(0, panel.transform.GetChild(0).childCount);
        }
        // backmenu leads back to scene0 once the short wait has let the load finish.
        Play.Run("click lantetor backmenu", "wait 0.1");
        Assert.Equal("scene0", Engine.Scene);
    }
}
