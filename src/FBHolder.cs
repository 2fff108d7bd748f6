using UnityEngine;
using System.Collections;
using UnityHTTP;
using Facebook.Unity;
using System.Collections.Generic;
using Ionic.Zlib;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// Switches between the logged-in root and the login root, fetches the player's name, picture and
/// friend list, and pauses the game while a Facebook overlay is shown.
/// </summary>
public class FBHolder : MonoBehaviour {
	public GameObject UIFBLoggedIn; // the root for the fb UI when the user is logged in and allowed our app to get FB info

	public GameObject UFBIFirstFBLOgin; // the root for the fb UI when the user is not logged in

	public GameObject UIFBUserName; // a text to show user name

	public GameObject UIFBUserImage; // an image to show user image

	public int PhotoSize = 500; // size of the photo to get from FB

	int ProfileRetries, PicRetries, FriendsRetries; // retries left for each Graph request

	void Awake() // no Start() to make sure of the order in "ExecutionOrder"
	{
		// Raises the name text's sorting order so it draws above renderers with a lower order in
		// the same sorting layer.
		this.UIFBUserName.GetComponent<MeshRenderer>().sortingOrder = 3;




		StartCoroutine(InitFBWithInternetCheck());
	}

	/// <summary>
	/// If the reachability request fails, FB.Init is skipped and only the login root is shown, so
	/// FBLoginBTNClicked must initialize the SDK later.
	/// </summary>
	IEnumerator InitFBWithInternetCheck() {
		WWW www = new WWW("http://google.com");

		yield return www;
		if (www.error != null) {

			UFBIFirstFBLOgin.SetActive (true);
		}
		else {

			// Initializes without prompting a login; only the button path (SetInit) starts a login
			// when the player is logged out.
			FB.Init(SetInitWithoutBTNClicked, OnHideUnity);

		}
	}
	// intialize FB SDK
	void SetInitWithoutBTNClicked()
	{

		Debug.Log("FB is Init");

		// show the different FB Ui depending if the user is logged in or not
		showHideFBUIs(FB.IsLoggedIn);
	}

	void SetInit()
	{

		Debug.Log("FB is Init");

		// show the different FB Ui depending if the user is logged in or not
		showHideFBUIs(FB.IsLoggedIn);

		if (FB.IsLoggedIn)
		{
			Debug.Log("FB is Logged In");
		}
		else
		{
			Debug.Log("FB is Logged Out");

			FbLogin ();
		}
	}

	void OnHideUnity(bool isGameShow) // when we are using another UI from facebook
	{
		// A time scale of 0 freezes time-scaled updates while the overlay covers the game;
		// resuming sets it to exactly 1, replacing any other value.
		if (!isGameShow)
		{
			// pause the machines
			Time.timeScale = 0;
		}
		else
		{
			// resume the machines
			Time.timeScale = 1;
		}
	}

	//-------------- FB EVENTS -----------
	// we can use this function to call FB.init() in Unity editor -Optional-
	// for mobile you should call FB.init() in Awake()
	public void FBLoginBTNClicked()
	{
		if (FB.IsInitialized)
		{
			// An initialized SDK logs in directly; otherwise SetInit starts the login once init
			// completes.
			FbLogin();

		}
		else
		{
			FB.Init(SetInit, OnHideUnity);
		}
	}
	/* ---------------- all FB functions called from FB.Init -------------------*/

	// ask the user to login, this will call AuthCallback()
	// get user name, profile photo and any other public info
	public void FbLogin() {
		var perms = new List<string>() { "public_profile","email", "user_friends" };
		FB.LogInWithReadPermissions(perms, AuthCallback);



	}
	// after asking the user for login, and the user logged in
	void AuthCallback(ILoginResult result) {
		Debug.Log("AuthCallback");

		showHideFBUIs(FB.IsLoggedIn);

		// if the user is logged in
		if (FB.IsLoggedIn) {
			
			// Facebook.Unity.AccessToken class holds the data for the FB user we will access
			var aToken = AccessToken.CurrentAccessToken;
			Debug.Log(aToken.UserId);

			foreach (string perm in aToken.Permissions) {
				Debug.Log(perm);
			}
			// posting to the feed needs publish permission, asked for apart from the read ones
			FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, AuthWriteCallback);
		}
		else {

			Debug.Log("User cancelled login");
		}
	}
	public void inviteFreinds() {
		// The fifth argument, 1000, is the maximum number of recipients.
		FB.AppRequest("your invite you to play this game", null,null,null, 1000, null,null,this.handleAppRequest);
	}
	void AuthWriteCallback(ILoginResult result) {

		// show the different FB Ui depending if the user is logged in or not
		showHideFBUIs(FB.IsLoggedIn);

		// if the user is logged in
		if (FB.IsLoggedIn) {
			Debug.Log("AuthWriteCallback OK");
			// Facebook.Unity.AccessToken class holds the data for the FB user we will access
			var aToken = AccessToken.CurrentAccessToken;
			Debug.Log(aToken.UserId);

			foreach (string perm in aToken.Permissions) {
				Debug.Log("ddddddddddddddd : "+perm);
			}
		}
		else {

			Debug.Log("AuthWriteCallback cancelled login");
		}
	}
	// show the different FB root depending if the user is logged in or not
	void showHideFBUIs(bool isLoggedIn) {

		if (isLoggedIn) {
			UIFBLoggedIn.SetActive (true);
			UFBIFirstFBLOgin.SetActive (false);
			// The three Graph requests are independent and finish in any order; each callback
			// reissues its own request on error, three times at most.
			ProfileRetries = PicRetries = FriendsRetries = 3;
			FB.API("/me", HttpMethod.GET, FetchProfileCallback, new Dictionary<string, string>());
			FB.API(Util.GetPictureURL("me", PhotoSize, PhotoSize), HttpMethod.GET, FetchProfilePicCallback, new Dictionary<string, string>());
			FB.API("/me/taggable_friends", HttpMethod.GET, FetchFriendsCallback, new Dictionary<string, string>());

		}
		else {
			UIFBLoggedIn.SetActive (false);
			UFBIFirstFBLOgin.SetActive (true);
		}
	}
	// FB calls back
	// get user name using IGraphResult and call back

	void FetchProfileCallback(IGraphResult result)
	{
		// if there is an error getting user info
		if(result.Error != null)
		{
			Debug.Log("Error getting User name");

			if (ProfileRetries-- > 0) {
				FB.API("/me", HttpMethod.GET, FetchProfileCallback, new Dictionary<string, string>());
			}
		}
		else 
		{
			Debug.Log(result.RawResult);
			var profile = result.ResultDictionary;

			TextMesh txt = this.UIFBUserName.GetComponent<TextMesh> ();

			// Assumes the "name" key is present in the response.
			txt.text = "Welcome " + profile ["name"];

		}
	}
	void FetchProfilePicCallback(IGraphResult result)
	{
		// if there is an error getting user image
		if(result.Error != null)
		{
			Debug.Log("Error getting User Image");

			// try again
			if (PicRetries-- > 0) {
				FB.API(Util.GetPictureURL("me", PhotoSize, PhotoSize), HttpMethod.GET, FetchProfilePicCallback, new Dictionary<string, string>());
			}
		}
		else 
		{
			// result.Texture is the image received from FB as a Texture2D
			SpriteRenderer spriteRenderer = UIFBUserImage.GetComponent<SpriteRenderer>();
			// The rect spans the whole texture, which is smaller than PhotoSize when the photo is;
			// the pivot is the bottom-left corner.
			spriteRenderer.sprite = Sprite.Create(result.Texture, new Rect(0,0, result.Texture.width, result.Texture.height), new Vector2(0,0));
		}
	}
	void FetchFriendsCallback(IGraphResult result)
	{
		if(result.Error != null)
		{
			Debug.Log("Error getting User frinds");

			// try again
			if (FriendsRetries-- > 0) {
				FB.API("/me/taggable_friends", HttpMethod.GET, FetchFriendsCallback, new Dictionary<string, string>());
			}
		}
		else 
		{
			Debug.Log (result.RawResult);
		}
	}
	public void FeedCallBack(IGraphResult result) {
		Debug.Log ("FEED Test");
		if (result.Error != null)
		{
			Debug.Log ("Error while posting feed");

		}

		// The raw result is logged whether or not the post failed.
		Debug.Log (result.RawResult);
	}
	public void shareFeed() {
		Dictionary<string,string> data = new Dictionary<string, string>();
		data.Add ("message","Try New Brwanjeye, Challenge your self");
		data.Add ("link", "https://play.google.com/store/apps/details?id=com.AlleRio.brwanjeya&hl=en");
		// Posts the message and store link to the player's own feed.
		FB.API ("/me/feed", HttpMethod.POST, FeedCallBack, data);
	}
	void handleAppRequest(IAppRequestResult result) {
		if (result.Error != null)
		{
			Debug.Log ("Error while posting feed");

		}

		Debug.Log (result.RawResult);
	}
	void requestHttp() {
		try{
			var httpRequest = new Request("get", "http://api.example/public/index.php/api/getStores");
			httpRequest.Send((request) => {
				Debug.Log("Error " + request.response.Text);
				Users users = JsonMapper.ToObject<Users>(request.response.Text);
				Debug.Log("Error "+users.status);
				for (int ix = 0; ix < users.result.Count; ix++)
				{
					Debug.Log("Error id : " + users.result[ix].id+"   name : "+users.result[ix].name);
				}
			});

		}
		catch (System.Exception e)
		{
			Debug.Log("Error " + e.Message);
		}
	}
}
