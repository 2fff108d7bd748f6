using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// Only shows the name and picture of an already logged-in player; it never initializes the SDK or
/// logs in.
/// </summary>
public class FBHolder4Invite : MonoBehaviour {
	public GameObject FBImage; // an image to show user image

	public GameObject FBImage2; // an image to show user image
	public GameObject FBUserName; // a text to show user name
	/// <summary>
	/// Has no default, so it stays 0 unless set in the Inspector.
	/// </summary>
	public int PhotoSize2; // size of the photo to get from FB
	bool CallPhotoFBAPIOnce = false;
	int ProfileRetries = 3, PicRetries = 3; // retries left for each Graph request
	void Awake() // no Start() to make sure of the order in "ExecutionOrder"
	{

		// Skipped entirely when the player is not logged in at Awake.
		if (FB.IsLoggedIn) {
			FB.API("/me", HttpMethod.GET, FetchProfileCallback, new Dictionary<string, string>());
			FB.API(Util.GetPictureURL("me", PhotoSize2, PhotoSize2), HttpMethod.GET, FetchProfilePicCallback, new Dictionary<string, string>());
		}

	}
	void Start()
	{
		
		if (FB.IsLoggedIn) {

			// Requests the picture a second time; whichever response arrives last sets the
			// sprites.
			FB.API(Util.GetPictureURL("me", PhotoSize2, PhotoSize2), HttpMethod.GET, FetchProfilePicCallback, new Dictionary<string, string>());
		}

	}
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

			TextMesh txt = FBUserName.GetComponent<TextMesh> ();

			txt.text =""+ profile ["name"];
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
				FB.API(Util.GetPictureURL("me", PhotoSize2, PhotoSize2), HttpMethod.GET, FetchProfilePicCallback, new Dictionary<string, string>());
			}
		}
		else 
		{
			// result.Texture is the image received from FB as a Texture2D
			SpriteRenderer spriteRenderer = FBImage.GetComponent<SpriteRenderer>();
			SpriteRenderer spriteRenderer2 = FBImage2.GetComponent<SpriteRenderer>();
			// Each renderer gets its own sprite from the same texture, with the pivot just above
			// the center.
			spriteRenderer.sprite = Sprite.Create(result.Texture, new Rect(0,0, result.Texture.width, result.Texture.height), new Vector2(0.5f,0.53f));
			spriteRenderer2.sprite = Sprite.Create(result.Texture, new Rect(0,0, result.Texture.width, result.Texture.height), new Vector2(0.5f,0.53f));
		}
	}
	public void inviteFreinds() {
		// The invite dialog opens only for a logged-in player; the fifth argument, 1000, caps the
		// number of recipients.
		if (FB.IsLoggedIn) {
			FB.AppRequest ("your invite you to play this game", null, null, null, 1000, null, null, this.handleAppRequest);
		}
	}

	void handleAppRequest(IAppRequestResult result) {
		if (result.Error != null)
		{
			Debug.Log ("Error while posting feed");

		}

		Debug.Log (result.RawResult);
	}
}
