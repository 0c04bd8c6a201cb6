/*
 * Connects the game to Facebook and to a remote scoring backend over HTTP. Awake probes the web
 * with a blocking request and initializes the Facebook SDK; the UI buttons are enabled only when
 * the user is logged in and the probe text holds the expected marker. Backend calls carry the
 * shared static token that gettoken fetches at start, after a profile fetch and before opening the
 * lantetor scene. A successful sign-in then verifies the player, checks invitations, resends an
 * unsaved party, syncs the high score and reads the lantetor total. High score, names, ids and
 * unsent party data persist in PlayerPrefs between runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook;
using System;
using System.Text;
using System.IO;
using System.Net;


public  class FBholder : MonoBehaviour
{
	public GameObject FBLogIn;
	
	public GameObject loader;

	public  GameObject FBUserName;
	
	public  GameObject FBUserAvatar;
	
	public GameObject FBshare;
	public GameObject FBinvited;
	public GameObject lantetor;
	public GameObject panel;
	public GameObject fbleaderbord;
	 public GameObject leaderboardelement;

	public Text connect;
	
	
	/// <summary>
	/// Filled by DealwithUsername from the Graph reply; only its first_name entry is read.
	/// </summary>
	private Dictionary<string, string> profile;
	
	private Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();
	
	/// <summary>
	/// Replaced on each successful ScoreCallback with the entries returned for app/scores.
	/// </summary>
	List<object> ScoreList;


	/// <summary>
	/// Set from the backend's total_lantetor reply in getdblantetor.
	/// </summary>
	public static float total_lantetor;
	
	
	string first_name=string.Empty;
	
	string last_name=string.Empty;
	
	/// <summary>
	/// The token_for_business value, saved under "iduser" and sent as idplayer to the backend. It
	/// stays empty until tokenforbusiness succeeds or Start restores it, and gettoken skips player
	/// verification while it is empty.
	/// </summary>
	public static string IDuser=string.Empty;
	
	/// <summary>
	/// Facebook user id from /me, saved under "idusers"; ScoreCallback matches score entries
	/// against it, and getiswasInvited sends it as the invited id.
	/// </summary>
	public static string idusers=string.Empty;
	
	public static string projectname="MOOCOLLERLAPETITE";
	
	/// <summary>
	/// Null until the first successful gettoken; string concatenation turns null into nothing, so
	/// earlier backend URLs end with an empty token.
	/// </summary>
	public static string token;
	
	string projectusername="MOOCOLLERLAPETITE";
	
	string projectpassword="YOUR_PROJECT_PASSWORD";		
	
	/// <summary>
	/// Sent as the lantetor amount in the getiswasInvited request.
	/// </summary>
	string inivitationlantetor="50";

	public static float highscore;

	/// <summary>
	/// exitgame sends this as the party score, and OnApplicationQuit raises the stored HighScore to
	/// it.
	/// </summary>
	public static float actualscore;
	
	string IDgame="1";
	
	/// <summary>
	/// Added to the stored "lantetor" value when exitgame decides whether and what to save.
	/// </summary>
	public static float Player_mark;

	int test=1;
	
	/// <summary>
	/// 1 means a lantetor scene load is waiting. The path that ends the token chain, either a
	/// failed sign-in or getdblantetor on any outcome, resets it to 0 and starts the loading
	/// screen, so the scene opens even when the backend is unreachable.
	/// </summary>
	int islantetor;
	
	float total_mark;

	/// <summary>
	/// At most the first 80 characters of the probe page, or empty when the request failed; empty
	/// or marker-less text is treated as offline.
	/// </summary>
	string HtmlText;


	
	//fb messagess info
	string invited_message="Super coller la petite";
	
	string invited_title="Viens jouez avec moi";
	private string sharepicture="http://media.example/iconcoller.png";
	private string sharelinkcaption="Super coller la petite";
	private string sharelinkname="essayez de battre mon score sur coller la petite!";
	
	
	
	private System.Uri link=new System.Uri("https://play.google.com/store/apps/details?id=com.example.collerlapetite");
	private string linkphoto = "http://media.example/iconcoller.png";

	
	
	
	/// <summary>
	/// The probe blocks Awake until the request returns or fails, and it must come before FB.Init
	/// because SetInit reads HtmlText.
	/// </summary>
	void Awake()
	{
		HtmlText=GetHtmlFromUri("http://google.com");

		FB.Init(SetInit, OnHideUnity);

		
	}

	/// <summary>
	/// Ids from earlier sessions are restored before the token request, because gettoken's
	/// follow-up steps test IDuser and idusers for emptiness.
	/// </summary>
	void Start()
	{
		if(PlayerPrefs.GetString("iduser")!=string.Empty)
		{
			IDuser=PlayerPrefs.GetString("iduser");
			
		}
		if(PlayerPrefs.GetString("idusers")!=string.Empty)
		{
			idusers=PlayerPrefs.GetString("idusers");
			
		}

		StartCoroutine(gettoken());
	}
	
	
	
	
	/// <summary>
	/// Called by the SDK once init finishes; a cached login enables the menus only when the probe
	/// also succeeded.
	/// </summary>
	private void SetInit()
	{
		  

		if (FB.IsLoggedIn&&HtmlText!=string.Empty&&HtmlText.Contains("schema.org/WebPage"))
		{
			DealwithfbMenus(true);
			
		}else{
			DealwithfbMenus(false);
		}
		
		
		
	}
	
	/// <summary>
	/// The SDK calls this when its overlays hide or show the game; a timeScale of 0 freezes
	/// time-based updates until focus returns.
	/// </summary>
	private void OnHideUnity(bool isGameShown)
	{
	




		if (!isGameShown)
		{
			// pause the game - we will need to hide
			Time.timeScale = 0;
		}
		else
		{
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
	
	/// <summary>
	/// The "no internet" message appears only for an empty probe; non-empty text without the marker
	/// silently does nothing.
	/// </summary>
	public void FBlogin()
	{
		if(HtmlText == string.Empty)
		{
			connect.text="Sorry there is no internet connection";
			return;
		}

		if(HtmlText.Contains("schema.org/WebPage"))
		{
		
			// AuthCallback runs after the dialog whether or not the user logged in.
			FB.Login("email,publish_actions,user_friends,public_profile", AuthCallback);
			
		}
		
	}
	
	/// <summary>
	/// On error the same query is repeated a second later through retryapi, again and again until
	/// it succeeds. On success it requests token_for_business, keeps the names and Facebook id, and
	/// pushes a name change to the backend.
	/// </summary>
	private void APICallback1(FBResult result)
	{
		if (result.Error != null)
		{
			StartCoroutine(retryapi(
				       "/me?fields=id,first_name,last_name,email,friends.limit(100).fields(first_name,last_name,email,id)"
				, APICallback1));




			return;
		}
		FB.API("/me?fields=token_for_business",Facebook.HttpMethod.GET, tokenforbusiness);

		
		
		var data = SimpleJSON.JSON.Parse(result.Text);
		
		
		first_name=data["first_name"].Value;
		last_name=data["last_name"].Value;
		idusers=data["id"].Value;
		PlayerPrefs.SetString("idusers",idusers);
		
		
		// On the first login the names are stored, so the comparison below finds no change.
		// firstlog stays 1 afterwards, so later logins compare against the last saved names; for
		// example, a saved "Ann" against a new "Anna" sends updatename, then stores "Anna".
		if(PlayerPrefs.GetInt("firstlog")==0)
		{
			PlayerPrefs.SetInt("firstlog",1);
			PlayerPrefs.SetString("first_name",first_name);
			PlayerPrefs.SetString("last_name",last_name);
		}
		
		if(PlayerPrefs.GetInt("firstlog")==1)
		{
			
			if(PlayerPrefs.GetString("last_name")!=last_name||PlayerPrefs.GetString("first_name")!=first_name)
			{
				// IDuser here holds whatever was set before this callback, since the
				// token_for_business request above answers asynchronously.
				StartCoroutine(updatename(IDuser,first_name,last_name,token));
				
				PlayerPrefs.SetString("first_name",first_name);
				PlayerPrefs.SetString("last_name",last_name);
				
				
			}
		}
		// A pending scene load is cleared so this token refresh only syncs data.
		islantetor=0;

		StartCoroutine(gettoken());
		
		
		
	}
	
	/// <summary>
	/// Posts the player's new names to the backend, then logs the reply's statut field on success
	/// or the error text.
	/// </summary>
	private IEnumerator updatename(string id,string first_name,string last_name,string thetoken)
	{
		string url="http://backend.example/Lantetor/player/updatename?token="+thetoken+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ id+"\",\"first_name\":\""+first_name+"\",\"last_name\":\""+last_name+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		// Passing a body makes WWW send a POST; the header dictionary marks it as JSON. The other
		// backend coroutines use the same pattern.
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			
			
			
			Debug.Log(json["statut"].Value);
		}
		else {
			Debug.Log("ERROR: " + www.error);
		}
	}
	
	/// <summary>
	/// A successful login fetches the profile and enables the menus. In both cases a high score
	/// still flagged as unsent is posted again.
	/// </summary>
	void AuthCallback(FBResult results)
	{
		if (FB.IsLoggedIn)
		{
			FB.API(
				       "/me?fields=id,first_name,last_name,email,friends.limit(100).fields(first_name,last_name,email,id)"
				,Facebook.HttpMethod.GET, APICallback1);
			DealwithfbMenus(true);

		}else{
			DealwithfbMenus(false);
		}
		if(PlayerPrefs.GetInt("HighScoreSaved")==1)
		{
			setscore();
		}
		
	}
	
	
	/// <summary>
	/// Logging in hides the login button, enables the four action buttons and requests the avatar
	/// and first name; logging out reverses the UI and requests nothing.
	/// </summary>
	void DealwithfbMenus(bool IslogIn)
	{
		if (IslogIn)
		{
			FBLogIn.SetActive(false);
			FBshare.GetComponent<Button>().interactable=true;
			FBinvited.GetComponent<Button>().interactable=true;
			lantetor.GetComponent<Button>().interactable=true;
			fbleaderbord.GetComponent<Button>().interactable=true;
			FB.API(Util.GetPictureURL("me", 128, 128, null), Facebook.HttpMethod.GET, DealwithProfilePicture);
			FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealwithUsername);
			
			
		}
		else
		{
			FBLogIn.SetActive(true);
			FBshare.GetComponent<Button>().interactable=false;
			FBinvited.GetComponent<Button>().interactable=false;
			lantetor.GetComponent<Button>().interactable=false;
			fbleaderbord.GetComponent<Button>().interactable=false;
		}
	}
	/// <summary>
	/// Errors are ignored without a retry, which leaves IDuser at its previous value.
	/// </summary>
	void tokenforbusiness(FBResult result)
	{
		if(result.Error == null)
		{
			var data = SimpleJSON.JSON.Parse(result.Text);
			IDuser=data["token_for_business"].Value;
			PlayerPrefs.SetString("iduser",IDuser);
			Debug.Log(IDuser);
			
		}
	}
	
	// A failed request is asked again a second later, not at once.
	private IEnumerator retryapi(string query, FacebookDelegate callback)
	{
		yield return new WaitForSeconds(1);
		FB.API(query, Facebook.HttpMethod.GET, callback);
	}
	
	void DealwithProfilePicture(FBResult result)
	{
		if(result.Error != null)
		{
			// Retries once a second until the picture arrives.
			StartCoroutine(retryapi(Util.GetPictureURL("me", 128, 128, null), DealwithProfilePicture));
			return;
		}
		Image UserAvatar = FBUserAvatar.GetComponent<Image>();

		// The rectangle matches the 128x128 picture that was requested.
		UserAvatar.sprite=Sprite.Create(result.Texture,new Rect(0,0,128,128), new Vector2(0,0));
		

	}
	
	void DealwithUsername(FBResult result)
	{
		
		
		
		if (result.Error != null)
		{
			// Retries once a second until the name arrives.
			StartCoroutine(retryapi("/me?fields=id,first_name", DealwithUsername));
			return;
		}
		profile = Util.DeserializeJSONProfile(result.Text);
		
		Text  UserName= FBUserName.GetComponent<Text>();
		UserName.text="Hi "+profile["first_name"];
		

		
	}
	
	
	
	/// <summary>
	/// Marks a scene load as pending, then refreshes the token; the scene opens at the end of that
	/// chain.
	/// </summary>
	public void startlantetor()
	{

		islantetor=1;
		
		StartCoroutine(gettoken());
		
		
		
	}
	
	/// <summary>
	/// Posts a feed story whose link name starts with the stored HighScore; for example, 120 gives
	/// "My High Score is 120 essayez de battre…".
	/// </summary>
	public void ShareWithfriends()
	{
		var descriptio=sharelinkcaption;


		
		FB.Feed( toId:     "",
		        link: "https://apps.facebook.com/moocollerlapetite",
		        linkName: "My High Score is "+PlayerPrefs.GetFloat("HighScore").ToString()+" "+sharelinkname,
		        linkCaption: descriptio,
		        picture: linkphoto);
	}


	
	/// <summary>
	/// Opens the request dialog with fixed text; Invitecallback receives the result.
	/// </summary>
	public void Invitefriends()
	{
		FB.AppRequest( message: invited_message,
		              actionType: null, 
		              objectID: "",to: null,
		              data: "",
		              title: invited_title,
		              callback: this.Invitecallback);
		
		
		
	}
	
	/// <summary>
	/// Reads the "to" array of recipient ids from the dialog result and starts one UserInvitation
	/// per recipient, so the requests run side by side under IDuser.
	/// </summary>
	public void Invitecallback(FBResult result)
	{
		if(result!=null)
		{
			
			var data = SimpleJSON.JSON.Parse(result.Text);
			
			//save the result
			
			for(int i=0;i<data["to"].Count;i++)
			{
				Debug.Log(data["to"][i].Value.ToString());
				StartCoroutine(UserInvitation(IDuser,data["to"][i].Value.ToString()));
				
			}
			
			
		}
		
		
	}
	
	/// <summary>
	/// Records one invitation on the backend; the reply is parsed but nothing is read from it.
	/// </summary>
	private  IEnumerator UserInvitation(string iduser,string iduserinvited)
	{
		string url="http://backend.example/Lantetor/Invited/create?token="+token+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ iduser+"\",\"id_player_invited\":\""+iduserinvited+"\",\"projet\":\""+projectname+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();

		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			
		}
		
	}
	
	
	/// <summary>
	/// Asks the backend about this player as an invited one, passing the inivitationlantetor
	/// amount. Any successful reply sets the flag, so gettoken never asks again.
	/// </summary>
	private  IEnumerator getiswasInvited(string iduser)
	{
		string url="http://backend.example/Lantetor/Invited/getPlayer?token="+token+"";
		
		string donnees="{\"player\":{\"id_player_invited\":\""+ iduser+"\",\"lantetor\":\""+inivitationlantetor+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			PlayerPrefs.SetInt("getiswasInvited",1);
		}
		
	}

	
	/// <summary>
	/// HighScore is flagged as unsent before the post, and the flag is cleared only when the post
	/// succeeds, so AuthCallback resends it after a failure.
	/// </summary>
	public void setscore()
	{
		PlayerPrefs.SetInt("HighScoreSaved",1);
		var scoreData = new Dictionary<string,string>();
		scoreData["score"]=PlayerPrefs.GetFloat("HighScore").ToString();
		FB.API("me/scores", Facebook.HttpMethod.POST, (FBResult  result) => {
			
			
			Debug.Log("error "+result.Error);
			
			if (result.Error == null){
				
				PlayerPrefs.SetInt("HighScoreSaved",0);
				Debug.Log("no error error ");
				
				
			}
			return;
		} , scoreData);
		return;
		
	}
	
	/// <summary>
	/// Only the backend fetch starts here; getdbhighscore queries the Facebook scores after a
	/// successful reply.
	/// </summary>
	public void getscore()
	{
		
		StartCoroutine(getdbhighscore(token));
	

	}
	
	/// <summary>
	/// Finds this user's entry by idusers and compares it with the stored HighScore. A higher
	/// Facebook score is adopted locally, a lower one is replaced by posting the local score:
	/// Facebook 150 against 100 stores 150, while 80 against 100 posts 100. No entry counts as 0.
	/// </summary>
	public void ScoreCallback( FBResult  result) {
		
		if(result.Error != null)
		{
			return;
		}
		ScoreList = Util.DeserializeScores(result.Text);
		
		float actualscore=0;
		
		
		
		foreach(var score in ScoreList)
		{
			
			var entry = (Dictionary< string,object>)score;
			
			var user = (Dictionary< string,object>)entry["user"];
			
			
			if(user["id"].ToString().Equals(idusers))
			{
				
				
				actualscore=(float) System.Convert.ToDecimal(entry["score"].ToString());
				break;
				
				
				
			}
			
			
			
		}
		
		if(actualscore>PlayerPrefs.GetFloat("HighScore"))
		{
			
			highscore=actualscore;
			PlayerPrefs.SetFloat("HighScore",actualscore);
			
			
		}else if(PlayerPrefs.GetFloat("HighScore")>actualscore){
			setscore();
			
		}
		
	}
	
	/// <summary>
	/// Shows the panel and fetches the friend list; leaderboardCallback builds the rows.
	/// </summary>
	public void leaderboard()
	{


		panel.SetActive(true);
		FB.API("/me?fields=id,first_name,last_name,email,friends.limit(10000).fields(name,id)",Facebook.HttpMethod.GET, leaderboardCallback);


	}
	
	/// <summary>
	/// The current player is looked up first by saved full name, then one board lookup per friend.
	/// Rows are attached as each reply arrives, so their order follows completion rather than list
	/// order.
	/// </summary>
	public void leaderboardCallback(FBResult result)
	{
		
		
		
		var data = SimpleJSON.JSON.Parse(result.Text);
		
		StartCoroutine(board(idusers,PlayerPrefs.GetString("first_name")+" "+PlayerPrefs.GetString("last_name")));
		for(int i=0;i<data["friends"]["data"].Count;i++)
		{
			
			
			Debug.Log(data["friends"]["data"][i]["name"]);
			
			StartCoroutine(board(data["friends"]["data"][i]["id"].Value,data["friends"]["data"][i]["name"].Value));
			
			
			
		}
		
	}
	
	
	
	/// <summary>
	/// Resolves a display name to a backend player id; a reply of "empty" means no such player, and
	/// no row is made.
	/// </summary>
	private  IEnumerator board(string id, string name)
	{
		string url="http://backend.example/Lantetor/player/getuserid?token="+token+"";
		
		string donnees="{\"user\":{\"name\":\""+ name+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			
			
			Debug.Log(json["id"].Value);
			
			if(json["id"].Value!="empty")
			{
				
				StartCoroutine(putboardelt(id,name,json["id"].Value));
				
			}
			
			
			
			
		}
		
	}
	
	/// <summary>
	/// Builds one leaderboard row. The Facebook picture fills image1 whenever its reply arrives.
	/// The row joins "content" only after the backend high score succeeds, and is destroyed on
	/// failure.
	/// </summary>
	private  IEnumerator putboardelt(string id, string name, string idus)
	{

		GameObject content=GameObject.Find("content");
		GameObject newelement=GameObject.Instantiate(leaderboardelement);

		elementlearder elt=newelement.GetComponent<elementlearder>();

		elt.name.text=name;
		
		// The integer Random.Range excludes its upper bound, so this picks 1, 2 or 3 and loads the
		// Resources sprite of that name.
		int test=UnityEngine.Random.Range(1,4);
		
		elt.image2.sprite=Resources.Load<Sprite>(""+test);
		
		
		FB.API(Util.GetPictureURL(id, 128, 128, null), Facebook.HttpMethod.GET, delegate(FBResult pictureResult)
		{
			
			elt.image1.sprite=Sprite.Create(pictureResult.Texture,new Rect(0,0,128,128), new Vector2(0,0));
			
			
		});
		
		string url="http://backend.example/Lantetor/party/gethighscore?token="+token+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ idus+"\",\"projet\":\""+projectname+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			elt.score.text=json["highscore"].Value;
			
			newelement.transform.SetParent(content.transform);


		
		
			 
		}else{
			Destroy(newelement);
		}
	}
	
	
	/// <summary>
	/// Fetches the backend high score for IDuser and keeps the larger of it and the stored
	/// HighScore: backend 90 against local 70 stores 90, backend 50 keeps 70. The invariant culture
	/// parses "12.5" the same on any device.
	/// </summary>
	private IEnumerator getdbhighscore(string thetoken)
	{
		string url="http://backend.example/Lantetor/party/gethighscore?token="+thetoken+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ IDuser+"\",\"projet\":\""+projectname+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			highscore=(float) System.Convert.ToDecimal(json["highscore"].Value, System.Globalization.CultureInfo.InvariantCulture);


			if(PlayerPrefs.GetFloat("HighScore")<highscore)
			{
				
				
				PlayerPrefs.SetFloat("HighScore",highscore);
				
				
			}

			highscore=PlayerPrefs.GetFloat("HighScore");

			// The Facebook scores are checked only after the backend value has been merged.
			FB.API("app/scores?fields=score", Facebook.HttpMethod.GET, ScoreCallback);
		}
		
	}
	
	/// <summary>
	/// Reads the player's lantetor total. On success or failure alike, a pending lantetor scene is
	/// opened.
	/// </summary>
	private IEnumerator getdblantetor(string thetoken)
	{
		string url="http://backend.example/Lantetor/party/gettotallantetor?token="+thetoken+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ IDuser+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			total_lantetor=(float) System.Convert.ToDecimal(json["total_lantetor"].Value, System.Globalization.CultureInfo.InvariantCulture);
			
			
			
			if(islantetor==1)
			{
				islantetor=0;
				StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("lantetor","Wait while loading......"));
				
			}
			
		}
				else 
				{
					if(islantetor==1)
					{
						islantetor=0;
						StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("lantetor","Wait while loading......"));
						
					}
				}
	}
	
	
	
	
	/// <summary>
	/// A "sucess" statut clears the stored party and marks it saved. Any other statut or a network
	/// error stores the values and clears the flag, so the next gettoken resends them.
	/// </summary>
	private IEnumerator saveparty(float lantetor,float score,string thetoken)
	{
		string url="http://backend.example/Lantetor/party/save?token="+thetoken+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ IDuser+"\",\"projet\":\""+projectname+"\",\"score\":\""+score+"\",\"lantetor\":\""+lantetor+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			if(json["statut"].Value=="sucess")
			{
				
				PlayerPrefs.SetInt("lastpartysave",1);

				PlayerPrefs.SetFloat("score",0);
				PlayerPrefs.SetFloat("lantetor",0);
				
			}else{
				PlayerPrefs.SetFloat("score",score);
				PlayerPrefs.SetFloat("lantetor",lantetor);
				
				PlayerPrefs.SetInt("lastpartysave",0);
				
				
			}
		}else{
			PlayerPrefs.SetFloat("score",score);
			PlayerPrefs.SetFloat("lantetor",lantetor);
			
			PlayerPrefs.SetInt("lastpartysave",0);
			
		}
		
	}
	
	//gettoken just before anything happens

	private IEnumerator gettoken()
	{
		
		
		
		// Signs in with the project credentials; the returned token is needed by every later
		// backend call.
		string url="http://backend.example/Lantetor/signIn";
		
		
		
		
		
		string donnees="{\"user\":{\"username\":\""+ projectusername+"\",\"password\":\""+projectpassword+"\",\"projet\":\""+projectname+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);







			token=json["token"].Value;



			
			
			// Player verification needs the token_for_business id, so it is skipped until one is
			// known.
			if(IDuser!=string.Empty)
			{
				StartCoroutine(checkplayer(IDuser,token));
			}
			
			
			// The invitation check runs at most until it first succeeds, and only once the
			// Facebook id is known.
			if(PlayerPrefs.GetInt("getiswasInvited")==0&&idusers!=string.Empty)
			{
				StartCoroutine(getiswasInvited(idusers));

			}
			
			
			
			// lastpartysave is also 0 on a fresh install, so the nonzero test keeps an empty party
			// from being sent.
			if(PlayerPrefs.GetInt("lastpartysave")==0)
			{
				
				
				if(PlayerPrefs.GetFloat("lantetor")!=0||PlayerPrefs.GetFloat("score")!=0)
				{
					
					
					StartCoroutine(saveparty(PlayerPrefs.GetFloat("lantetor"),PlayerPrefs.GetFloat("score"),token));
				}
				
			}
			
		
			
			
			// Both calls read the token just stored.
			getscore();
			StartCoroutine(getdblantetor(token));
			
			
			
		}
		
		
		else 
			
		{




			
			// Even when sign-in fails, a pending lantetor scene still opens, without backend data.
			if (islantetor==1)
			{
				islantetor=0;
				StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("lantetor","Wait while loading......"));
				
			}
			
			
		}
		
		
		
	}
	
	
	/// <summary>
	/// A "non_existant" statut creates the player from the saved names, which requires the id and
	/// both names to be non-empty.
	/// </summary>
	private IEnumerator checkplayer(string playerid, string thetoken)
	{
		
		
		
		string url="http://backend.example/Lantetor/player/verify?token="+thetoken+"";
		
		
		
		
		
		string donnees="{\"player\":{\"idplayer\":\""+ playerid+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
		
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
		
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
			
			if (json["statut"].Value=="non_existant")
			{
				//put that user in a db for monitoring
				
				first_name=PlayerPrefs.GetString("first_name");
				last_name=PlayerPrefs.GetString("last_name");
				
				if(IDuser!=string.Empty&&first_name!=string.Empty&&last_name!=string.Empty)
				{
					StartCoroutine(PutUserIntoDB(IDuser,first_name,last_name,thetoken));
				}
			}
		}
		
	}
	
	/// <summary>
	/// Creates the backend player with id, both names and a full name joined by a space.
	/// </summary>
	private  IEnumerator PutUserIntoDB(string id, string first_name, string last_name,string thetoken)
	{
		string url="http://backend.example/Lantetor/player/create?token="+thetoken+"";
		
		string donnees="{\"player\":{\"idplayer\":\""+ id+"\",\"first_name\":\""+first_name+"\",\"last_name\":\""+last_name+"\",\"name\":\""+first_name+" "+last_name+"\"}}";
		
		var pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		
	
		
		
		
		postHeader["Content-Type"] = "application/json";
		
		
	
		
		
		WWW www = new WWW(url, pData,postHeader);
		
		yield return www;
		
		
		
		
		if (www.error == null)
		{
			var json=SimpleJSON.JSON.Parse(www.text);
  	
			
			
			
			
		}
		
		
	}
	

	
	
	/// <summary>
	/// Raises the saved HighScore to the last run's score before the app closes.
	/// </summary>
	void OnApplicationQuit()
	{
		if(PlayerPrefs.GetFloat("HighScore")<actualscore)
		{
			
			PlayerPrefs.SetFloat("HighScore",actualscore);
			
		}
	}
	


	/// <summary>
	/// Blocks the calling thread. A 2xx reply yields up to 80 characters. The whole buffer is
	/// appended, so a short read leaves '\0' characters at the end. A non-2xx reply gives empty
	/// text, and any exception returns empty text.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);

		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach(char ch in cs)
						{
							html +=ch;
						}
					}
				}
			}
		}
		catch
		{
			return "";
		}
		return html;
	}


	/// <summary>
	/// Waits for saveparty to finish, then quits whatever the outcome, since a failed save is
	/// already kept in PlayerPrefs.
	/// </summary>
	private IEnumerator quitaftersave(float lantetor,float score,string thetoken)
	{
		yield return StartCoroutine(saveparty(lantetor,score,thetoken));
		Application.Quit();
	}

	/// <summary>
	/// The test groups as (Player_mark + stored lantetor != 0) || stored score != 0. For example,
	/// Player_mark 5 with a stored lantetor of 0 saves 5 together with actualscore. With nothing to
	/// save, the game quits at once.
	/// </summary>
	public void exitgame()
	{


		if(Player_mark+PlayerPrefs.GetFloat("lantetor")!=0||PlayerPrefs.GetFloat("score")!=0)
		{
			
			
			// The game quits once the party is saved, or kept in PlayerPrefs for the next start.
			StartCoroutine(quitaftersave(Player_mark+PlayerPrefs.GetFloat("lantetor"),actualscore,token));
			return;
		}
		
		
		
	
		Application.Quit();


	}


	
	/// <summary>
	/// Destroys the rows under "content" and hides the panel, so the next leaderboard starts empty.
	/// </summary>
	public void back()
	{


		foreach(Transform child in GameObject.Find("content").transform) 
		{ 
   			Destroy(child.gameObject); 
		}


		panel.SetActive(false);


	}

	
	
}
