/*
 * Drives a coin-trading menu: each public entry point shows one panel and starts a coroutine that
 * posts a JSON body to a backend endpoint, with the FBholder token in the query string, then fills
 * that panel's container with prefab rows built from the reply. The friend board chains an FB.API
 * callback into one server lookup per friend and keeps only the friends that lookup resolves. Each
 * kept row's buttons post TRANSFERT or DON transfers. Reply rows post a yes or no answer to
 * checkTransfert, each back method empties one container and hides its panel, and every variable
 * string placed in a request body passes through JsonEscape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System.Text;
using UnityEngine.UI;

public class lantetor : MonoBehaviour {

	/// <summary>
	/// Friend-board panel; it has to be active before board runs, because board finds its "content"
	/// container by name.
	/// </summary>
	public GameObject askshare ;
	public GameObject waitforreplybt ;
	public GameObject partypanel ;
	public GameObject receivpanel ;
	public GameObject request ;
	public GameObject panelrequest ;
	public Text title ;
	private List<object> ScoreList;
	/// <summary>
	/// Friend-row prefab; it must carry an eltcoins component, since board uses the cast result
	/// without a null check.
	/// </summary>
	public GameObject boardelement ;
	public GameObject boardelementreply ;
	public GameObject boardelementparty ;
	public GameObject boardelementreceived ;
	/// <summary>
	/// Object whose Loader component performs the scene change in backmenu.
	/// </summary>
	public GameObject loader ;
	public Text bestscore ;
	public Text totalcoins ;
	/// <summary>
	/// Both values are read once, so later changes to FBholder's high score or total do not show on
	/// this instance.
	/// </summary>
	void Start () {
		bestscore.text = "MY BEST SCORE: "+FBholder.highscore ;
		totalcoins.text = "TOTAL LANTETOR: "+FBholder.total_lantetor ;
	}

	void Update () {
	
	}
	/// <summary>
	/// Activates the panel before the request is sent, so GameObject.Find("content") succeeds once
	/// the callback starts board coroutines. The path asks for the user's id, names, email and up
	/// to 10000 friends with name and id.
	/// </summary>
	public void eltboard(){
		askshare.SetActive(true) ;

		FB.API ("/me?fields=id,first_name,last_name,email,friends.limit(10000).fields(name,id)", Facebook.HttpMethod.GET, boardCallback);
		
	}
	/// <summary>
	/// Parses the response text and starts one board coroutine per entry in friends.data, passing
	/// that friend's platform id and name. An empty array runs the loop zero times and leaves the
	/// board empty.
	/// </summary>
	public void boardCallback(FBResult result){
	
		JSONNode Ajson = JSON.Parse(result.Text);
		for (int i =0 ; i <Ajson["friends"]["data"].Count ; i ++){
			StartCoroutine( this.board((Ajson["friends"]["data"])[i]["id"].Value, (Ajson["friends"]["data"])[i]["name"].Value)) ;
		}
	}
	/// <summary>
	/// Builds one friend row. The row is created at once but is attached to the container only
	/// after the lookup returns an id other than "empty"; otherwise it is destroyed, so only
	/// resolved friends appear.
	/// </summary>
	IEnumerator board(string id, string name){
		GameObject content =GameObject.Find("content");
		GameObject newelement =Instantiate(boardelement) as GameObject ;
		// SetParent with one argument keeps world scale, so this 1.6 becomes the row's world size
		// and its local scale is recomputed against the container.
		newelement.transform.localScale =new Vector3(1.6f,1.6f,1.6f);
		eltcoins elt = newelement.GetComponent("eltcoins") as eltcoins;
		elt.name.text = name ;

		string url ="http://lantetor.backend.example/Lantetor/player/getuserid?token="+FBholder.token+"" ;
		// The lookup sends only the display name, escaped because the JSON is built by hand; for
		// example, Ann "Jo" is sent as Ann \"Jo\".
		string donnees = "{\"user\":{\"name\":\""+JsonEscape(name)+"\"}}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);

		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			Debug.Log(json["id"].Value) ;
			if(json["id"].Value !="empty"){
				// The row stores the server id, which the send buttons later pass as iddebiteur;
				// the picture below is fetched with the platform id instead.
				elt.id.text=json["id"].Value ;
				FB.API(Util.GetPictureURL (id , 128 , 128 ), Facebook.HttpMethod.GET, pictureResult=>{
					// Takes a 128 by 128 rectangle from the texture's bottom-left corner, matching
					// the size passed to GetPictureURL, with the pivot at that corner.
					elt.image.sprite = Sprite.Create(pictureResult.Texture, new Rect(0, 0, 128, 128), new Vector2(0, 0));

				});
				newelement.transform.SetParent(content.transform);
				// Opens the ask flow: sendask, the coins field and the message are shown, and
				// sendshare is hidden so only one send button is visible; share stays shown so the
				// user can switch flows.
				elt.ask.onClick.AddListener(()=>{
					elt.sendask.gameObject.SetActive(true);
					elt.coins.gameObject.SetActive(true);
					elt.endmessage.gameObject.SetActive(true);
					elt.sendshare.gameObject.SetActive(false);
					elt.share.gameObject.SetActive(true) ;
					
				});
				// Sends only when the coins field is not empty, and passes the typed text
				// unchanged, for example "25". On success the field is cleared and hidden while
				// the message stays visible.
				elt.sendask.onClick.AddListener(()=>{
					if(elt.coins.text.ToString() != string.Empty){
					askcoins(elt.id.text.ToString(),elt.coins.text.ToString());
					elt.sendask.gameObject.SetActive(false);
					elt.coins.gameObject.SetActive(false);
					elt.coins.text= string.Empty;
					elt.endmessage.text= string.Empty;
					elt.endmessage.text="send succeffuly waiting for reponse of player...";
					}else{
						elt.endmessage.text="you need to enter coins!!!!";
						elt.endmessage.color = Color.red ;
					}
				});
				// Mirrors ask but also hides share itself, leaving sendshare as the only action
				// until a send succeeds.
				elt.share.onClick.AddListener(()=>{
					elt.sendshare.gameObject.SetActive(true);
					elt.coins.gameObject.SetActive(true);
					elt.endmessage.gameObject.SetActive(true);
					elt.sendask.gameObject.SetActive(false);
					elt.share.gameObject.SetActive(false) ;
					
				});
				// After a share is sent, ask and share are both shown again so another transfer
				// can begin from this row.
				elt.sendshare.onClick.AddListener(()=>{
					if(elt.coins.text.ToString() != string.Empty){
					sharecoins(elt.id.text.ToString(),elt.coins.text.ToString());
					elt.sendshare.gameObject.SetActive(false);
					elt.coins.gameObject.SetActive(false);
					elt.ask.gameObject.SetActive(true);
					elt.share.gameObject.SetActive(true) ;
					elt.coins.text= string.Empty;
					elt.endmessage.text= string.Empty;
					elt.endmessage.text="send succeffuly";
					}else{
						elt.endmessage.text="you need to enter coins!!!!";
						elt.endmessage.color = Color.red ;
					}
				});
			}else{
				// The row was never parented, so destroying it here keeps friends without an id
				// off the board.
				Destroy(newelement);
			}
		}else{
			Debug.Log("ERROR: "+www.error);
			Destroy(newelement);
		}

	}
	
	
	/// <summary>
	/// Posts first and last name to the same lookup endpoint that board uses; the returned id is
	/// only logged.
	/// </summary>
	IEnumerator getuserid(string first_name , string last_name , string thetoken){
		
		string url ="http://lantetor.backend.example/Lantetor/player/getuserid?token="+thetoken+"" ;
		string donnees = "{\"user\":{\"first_name\":\""+JsonEscape(first_name)+"\",\"last_name\":\""+JsonEscape(last_name)+"\"}}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			Debug.Log(json["id"].Value) ;
			
		}else{
			Debug.Log("ERROR: "+www.error);
		}


	}
	/// <summary>
	/// GameObject.Find returns only active objects, so the container is cleared while its panel is
	/// still shown and the panel is hidden afterwards. Destroy takes effect at the end of the
	/// frame, so destroying children inside the loop does not disturb the iteration.
	/// </summary>
	public void back(){
		foreach (Transform child in GameObject.Find("content").transform) {
			GameObject.Destroy(child.gameObject);
		}
		askshare.SetActive(false) ;
	}
	/// <summary>
	/// Same pattern as back, for the reply list in content1.
	/// </summary>
	public void backreply(){
		foreach (Transform child in GameObject.Find("content1").transform) {
			GameObject.Destroy(child.gameObject);
		}
		waitforreplybt.SetActive(false) ;
	}
	/// <summary>
	/// Same pattern as back, for the party list in content2.
	/// </summary>
	public void backparty(){
		foreach (Transform child in GameObject.Find("content2").transform) {
			GameObject.Destroy(child.gameObject);
		}
		partypanel.SetActive(false) ;
	}
	/// <summary>
	/// Same pattern as back, for the received list in content3.
	/// </summary>
	public void backreceiv(){
		foreach (Transform child in GameObject.Find("content3").transform) {
			GameObject.Destroy(child.gameObject);
		}
		receivpanel.SetActive(false) ;
	}
	/// <summary>
	/// Same pattern as back, for the request list in content4.
	/// </summary>
	public void backrequest(){
		foreach (Transform child in GameObject.Find("content4").transform) {
			GameObject.Destroy(child.gameObject);
		}
		panelrequest.SetActive(false) ;
	}
	private static string JsonEscape(string s){
		if(s == null) return string.Empty;
		StringBuilder sb = new StringBuilder(s.Length);
		foreach(char c in s){
			switch(c){
				case '\\': sb.Append("\\\\"); break;
				case '"': sb.Append("\\\""); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if(c < ' ') sb.Append("\\u" + ((int)c).ToString("x4"));
					else sb.Append(c);
					break;
			}
		}
		return sb.ToString();
	}
	/// <summary>
	/// Starts the TRANSFERT post on this component, so the request keeps running while the row's
	/// buttons change state.
	/// </summary>
	public void askcoins(string id ,string coins){
		StartCoroutine(askforcoins(id,coins));


	}
	/// <summary>
	/// Posts a TRANSFERT record naming this player, the friend's server id, the project and the
	/// typed amount. It differs from sharingcoins only in the operation value; the parsed reply is
	/// not read and errors are only logged.
	/// </summary>
	IEnumerator askforcoins(string iddebiteur , string coins){
		string url ="http://lantetor.backend.example/Lantetor/Transaction/savetransfert?token="+FBholder.token+"" ;
		string donnees = "{\"player\":{\"idplayer\":\""+JsonEscape(FBholder.IDuser)+"\",\"iddebiteur\":\""+JsonEscape(iddebiteur)+"\",\"projet\":\""+JsonEscape(FBholder.projectname)+"\",\"operation\":\"TRANSFERT\",\"lantetor\":\""+JsonEscape(coins)+"\"}}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);

		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			
		}else{
			Debug.Log("ERROR: "+www.error);
		}

	}
	/// <summary>
	/// Same request as askforcoins, sent to the same savetransfert endpoint, but with operation
	/// DON.
	/// </summary>
	IEnumerator sharingcoins(string iddebiteur , string coins){
		string url ="http://lantetor.backend.example/Lantetor/Transaction/savetransfert?token="+FBholder.token+"" ;
		string donnees = "{\"player\":{\"idplayer\":\""+JsonEscape(FBholder.IDuser)+"\",\"iddebiteur\":\""+JsonEscape(iddebiteur)+"\",\"projet\":\""+JsonEscape(FBholder.projectname)+"\",\"operation\":\"DON\",\"lantetor\":\""+JsonEscape(coins)+"\"}}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			
		}else{
			Debug.Log("ERROR: "+www.error);
		}
		
	}
	public void sharecoins(string id ,string coins){
		StartCoroutine(sharingcoins(id,coins));
	}
	/// <summary>
	/// Shows the reply panel before starting reply, so putreply can find content1 by name.
	/// </summary>
	public void waitforreply(){
		waitforreplybt.SetActive(true) ;
		StartCoroutine(reply()) ;
	}
	
	/// <summary>
	/// Fetches WAITING transfers for this player, for example with the body
	/// {"id":"42","etat":"WAITING"}, and starts one putreply per result. An "empty" result or a
	/// failed request adds no rows, and failures are not logged.
	/// </summary>
	IEnumerator reply(){
		string etat = "WAITING";
		string url ="http://lantetor.backend.example/Lantetor/Transaction/getTransfertToPlayer?token="+FBholder.token+"" ;
		string donnees = "{\"id\":\""+JsonEscape(FBholder.IDuser)+"\",\"etat\":\""+JsonEscape(etat)+"\"}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			if(json["result"].Value !="empty"){
				
				for( int i =0 ; i < json["result"].Count ; i ++){
					StartCoroutine( putreply(json["result"][i]["id"].Value,json["result"][i]["player_name"].Value,json["result"][i]["lantetor"].Value,json["result"][i]["date"].Value,json["result"][i]["player_id"].Value));
				}
			}
		}
	}
	/// <summary>
	/// Builds one reply row synchronously: StartCoroutine runs the body up to its first yield, and
	/// the zero-second wait at the end only makes the method an iterator.
	/// </summary>
	IEnumerator putreply(string id, string name ,string coins,string date,string playerid){
		GameObject content =GameObject.Find("content1");
		GameObject newelement =Instantiate(boardelementreply) as GameObject ;
		newelement.transform.localScale =new Vector3(1.3f,1.3f,1.3f);
		eltreply elt = newelement.GetComponent("eltreply") as eltreply;
		elt.name.text = name ;
		elt.id.text =id ;
		elt.coins.text ="ASKING FOR "+coins+" LANTETOR" ;
		elt.date.text = date ;
		// Accept and refuse start checkcoins on this component before destroying the row, so the
		// request outlives the row. The id is read from the row's text at click time.
		elt.accept.onClick.AddListener(()=>{
			StartCoroutine(checkcoins(elt.id.text,"yes")) ;
			Destroy(newelement);
		});
		elt.refuse.onClick.AddListener(()=>{
			StartCoroutine(checkcoins(elt.id.text,"no")) ;
			Destroy(newelement);
		});
		// The picture uses player_id, while the row's id text holds the entry id that checkcoins
		// sends back.
		FB.API(Util.GetPictureURL (playerid , 128 , 128 ), Facebook.HttpMethod.GET, pictureResult=>{
			elt.image.sprite = Sprite.Create(pictureResult.Texture, new Rect(0, 0, 128, 128), new Vector2(0, 0));
			
		});
		newelement.transform.SetParent(content.transform);
		yield return new WaitForSeconds(0);
	}
	/// <summary>
	/// Shows the request panel and sets its title for WAITING, DONE or REFUSE; any other state
	/// keeps the previous title. It then lists matching requests in content4.
	/// </summary>
	public void ask(string etat){
		panelrequest.SetActive(true) ;
		if(etat =="WAITING"){
			title.text ="Transfert request waiting";
		}
		if(etat =="DONE"){
			title.text ="Transfert request done";
		}
		if(etat =="REFUSE"){
			title.text ="Transfert request refuse";
		}

		StartCoroutine(askreply(etat)) ;
	}
	/// <summary>
	/// Posts this player's id and the given state, then adds one requestwaiting row per result
	/// showing the amount, player name and date. Rows are appended to any already present;
	/// backrequest clears them.
	/// </summary>
	IEnumerator askreply(string etat){
		string url ="http://lantetor.backend.example/Lantetor/Transaction/getTransfertFromPlayer?token="+FBholder.token+"" ;
		string donnees = "{\"id\":\""+JsonEscape(FBholder.IDuser)+"\",\"etat\":\""+JsonEscape(etat)+"\"}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			if(json["result"].Value !="empty"){
				GameObject content =GameObject.Find("content4");
				for( int i =0 ; i < json["result"].Count ; i ++){
					GameObject newelement =Instantiate(request) as GameObject ;
					newelement.transform.localScale =new Vector3(1.3f,1.3f,1.3f);
					requestwaiting elt = newelement.GetComponent("requestwaiting") as requestwaiting;
					elt.coins.text =json["result"][i]["lantetor"].Value ;
					elt.name.text =json["result"][i]["player_name"].Value ;
					elt.date.text =json["result"][i]["date"].Value ;
					newelement.transform.SetParent(content.transform);
				}
			}
		}
	}
	/// <summary>
	/// Sends "yes" or "no" for one entry id; the reply is parsed but not read, and only an error
	/// produces output, as a log line.
	/// </summary>
	IEnumerator checkcoins(string id ,string reponse){
		string url ="http://lantetor.backend.example/Lantetor/Transaction/checkTransfert?token="+FBholder.token+"" ;
		string donnees = "{\"id\":\""+JsonEscape(id)+"\",\"reponse\":\""+JsonEscape(reponse)+"\"}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			
		}else{
			Debug.Log("ERROR: "+www.error);
		}
		
	}
	/// <summary>
	/// Shows the party panel, then starts partysave, which fills content2 by name.
	/// </summary>
	public void getparty(){
		partypanel.SetActive(true) ;
		StartCoroutine(partysave()) ;
	}
	/// <summary>
	/// Posts this player's id and project name and adds one eltparty row per result with coins,
	/// score and date. An "empty" result or a failed request adds nothing.
	/// </summary>
	IEnumerator partysave(){
		string url = "http://lantetor.backend.example/Lantetor/party/getparty?token="+FBholder.token+"" ;
		string donnees = "{\"player\":{\"idplayer\":\""+JsonEscape(FBholder.IDuser)+"\",\"projet\":\""+JsonEscape(FBholder.projectname)+"\"}}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			if(json["result"].Value !="empty"){
				GameObject content = GameObject.Find("content2") ;
				for( int i =0 ; i < json["result"].Count ; i ++){
					GameObject newelement =Instantiate(boardelementparty) as GameObject ;
					
					eltparty elt = newelement.GetComponent("eltparty") as eltparty;
					newelement.transform.localScale =new Vector3(1.3f,1.3f,1.3f);
					elt.coins.text =json["result"][i]["lantetor"].Value ;
					elt.score.text =json["result"][i]["score"].Value ;
					elt.date.text =json["result"][i]["date"].Value ;
					newelement.transform.SetParent(content.transform);
				}
			}
		}
	}
	/// <summary>
	/// Shows the received panel, then starts invitationcoins, which fills content3 by name.
	/// </summary>
	public void invitation(){
		receivpanel.SetActive(true) ;
		StartCoroutine(invitationcoins()) ;
	}
	/// <summary>
	/// Posts only this player's id and adds one reciving row per result with amount, name and date.
	/// Failures add no rows and are not logged.
	/// </summary>
	IEnumerator invitationcoins(){
		string url = "http://lantetor.backend.example/Lantetor/Transaction/getInvitationLantetor?token="+FBholder.token+"" ;
		string donnees = "{\"id\":\""+JsonEscape(FBholder.IDuser)+"\"}" ;
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(donnees);
		
		Dictionary<string,string> postHeader = new Dictionary<string,string>();
		postHeader["Content-Type"] = "application/json";
		
		// assign them to WWW
		WWW www = new WWW(url, pData, postHeader);
		yield return www;
		if(www.error == null)
		{
			JSONNode json =JSON.Parse(www.text) ;
			if(json["result"].Value !="empty"){
				GameObject content = GameObject.Find("content3") ;
				for( int i =0 ; i < json["result"].Count ; i ++){
					GameObject newelement =Instantiate(boardelementreceived) as GameObject ;
					
					reciving elt = newelement.GetComponent("reciving") as reciving;
					newelement.transform.localScale =new Vector3(1.3f,1.3f,1.3f);
					elt.coins.text =json["result"][i]["lantetor"].Value ;
					elt.name.text =json["result"][i]["player_name"].Value ;
					elt.date.text =json["result"][i]["date"].Value ;
					newelement.transform.SetParent(content.transform);
				}
			}
		}
	}
	/// <summary>
	/// Runs the Loader coroutine from this component, passing the target scene name and the message
	/// shown while loading.
	/// </summary>
	public void backmenu(){
		StartCoroutine(loader.GetComponent<Loader>().displayLoadingScreen("scene0", "Wait while loading......"));
	}
}
