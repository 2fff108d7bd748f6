/*
 * Drives the Facebook flows of the menu and game scenes, with FB.Account as the account a login
 * returns. It covers initialization with and without reachability, the login's name, picture and
 * friends, retries of failing graph requests, cancelled login, and the invite and feed calls that
 * need a login. Each test starts the menu with Start, then waits, clicks buttons or calls methods
 * by name, and reads the captured console output or the found objects.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class FacebookTests : GameTest
{
	/// <summary>
	/// A loggable account with a single friend, whose name the friends request is expected to
	/// return in its JSON data.
	/// </summary>
	static FacebookAccount Ann()
	{
		return new FacebookAccount { Id = "7", Name = "Ann", Friends = { "Bob" } };
	}

	[Fact]
	public void AwakeInitializesWithoutALoginWhenReachableAndShowsTheLoginRootWhenNot()
	{
		Start();
		// An account set after Start is what the login dialog answers with; with none set, login
		// is cancelled, as LoginWithoutAnAccountIsCancelled checks.
		FB.Account = Ann();
		Assert.DoesNotContain("login dialog", Run("wait 0.1"));
		Assert.True(FB.IsInitialized);
		Assert.False(FB.IsLoggedIn);
		// A second Start aims HTTP_PROXY at a closed port, so the reachability check fails; the
		// asserts expect the SDK to be uninitialized again and the first-login root shown.
		Start(online: false);
		Run("wait 0.1");
		Assert.False(FB.IsInitialized);
		Assert.True(Find("UFBIFirstFBLOgin").activeSelf);
	}

	[Fact]
	public void LoginShowsTheAccountsNameAndPictureAndGetsItsFriends()
	{
		Start();
		FB.Account = Ann();
		string output = Run("wait 0.1", "click FBLoginBTN", "wait 0.1");
		// The dialog runs with time scale 0, and the assert below shows the scale is back at 1
		// once login has ended.
		Assert.Contains("login dialog shown, time scale 0", output);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("UIFBLoggedIn").activeSelf);
		Assert.False(Find("UFBIFirstFBLOgin").activeSelf);
		Assert.Equal("Welcome Ann", Find("UIFBUserName").GetComponent<TextMesh>().text);
		Sprite picture = Find("UIFBUserImage").GetComponent<SpriteRenderer>().sprite;
		// The default picture is 500 pixels square, and the sprite covers the whole texture.
		Assert.Equal((500f, 500f, 500), (picture.rect.width, picture.rect.height, picture.texture.width));
		Assert.Contains("{\"data\":[{\"name\":\"Bob\"}]}", output);
		// Read and publish permissions both end up on the token, in this order.
		Assert.Equal(new[] { "public_profile", "email", "user_friends", "publish_actions" }, AccessToken.CurrentAccessToken.Permissions);
	}

	[Fact]
	public void APictureSmallerThanTheSizeAskedForFillsTheSprites()
	{
		Start();
		FB.Account = Ann();
		// A 100-pixel picture is smaller than the size asked for; Sprite.Create throws when the
		// rectangle exceeds the texture, so the sprites must take the texture's own 100x100.
		FB.Account.PictureSize = 100;
		Run("wait 0.1", "click FBLoginBTN", "wait 0.1");
		Assert.Equal(100f, Find("UIFBUserImage").GetComponent<SpriteRenderer>().sprite.rect.width);
		// Carriage returns are dropped so the newline-joined expected text matches on any
		// platform.
		Assert.Contains("FBImage sprite 100x100\nFBImage2 sprite 100x100\n", Run("click OnePlayerBTN").Replace("\r", ""));
	}

	[Fact]
	public void GraphRequestsThatKeepFailingAreRetriedThreeTimesOnly()
	{
		Start();
		FB.Account = Ann();
		Run("wait 0.1", "click FBLoginBTN", "wait 0.1");
		// From here every graph request fails.
		FB.Offline = true;
		// The read login and then the publish login each send the three requests.
		string menu = Run("call MainShowManager FbLogin");
		// Each login sends the request once and retries it three times, four tries in all; the
		// read and publish logins give 2 x 4 = 8 errors.
		Assert.Equal(8, Regex.Matches(menu, "Error getting User name").Count);
		Assert.Equal(8, Regex.Matches(menu, "Error getting User frinds").Count);
		// The game scene asks for the picture in Awake and again in Start, with three retries between them.
		string game = Run("click OnePlayerBTN", "wait 0.1");
		// The name request gives 1 + 3 = 4 errors; the picture gives 1 in Awake, 3 retries and 1
		// in Start, 5 in all.
		Assert.Equal(4, Regex.Matches(game, "Error getting User name").Count);
		Assert.Equal(5, Regex.Matches(game, "Error getting User Image").Count);
	}

	[Fact]
	public void LoginWithoutAnAccountIsCancelled()
	{
		Start();
		// No account is set, so the login dialog cancels and the first-login root stays up.
		Assert.Contains("User cancelled login", Run("wait 0.1", "click FBLoginBTN", "wait 0.1"));
		Assert.True(Find("UFBIFirstFBLOgin").activeSelf);
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void LoginBeforeTheSdkIsInitializedInitializesItThenLogsIn()
	{
		Start(online: false);
		FB.Account = Ann();
		Run("wait 0.1");
		// The asserts follow with no wait, so initialization and login both complete inside this
		// call.
		Get<FBHolder>().FBLoginBTNClicked();
		Assert.True(FB.IsInitialized);
		Assert.True(FB.IsLoggedIn);
	}

	[Fact]
	public void TheMenuHidesItsFacebookButtonOnceLoggedIn()
	{
		Start();
		FB.Account = Ann();
		Run("wait 0.1");
		Assert.True(Find("MainMenuFBLoginBTN").activeSelf);
		Get<FBHolder>().FbLogin();
		// The hide appears in the wait's output, so it happens in a later frame, not inside
		// FbLogin.
		Assert.Contains("MainMenuFBLoginBTN hidden", Run("wait 0.1"));
	}

	[Fact]
	public void InviteFriendsSendsAnAppRequestWhenLoggedInElseLogsTheError()
	{
		Start();
		// Before any login the invite logs the same error text the feed uses.
		Assert.Contains("Error while posting feed", Run("wait 0.1", "click InviteFriends"));
		FB.Account = Ann();
		Get<FBHolder>().FbLogin();
		Assert.Contains("\"request\":\"1\"", Run("click InviteFriends"));
		// Exactly one app request is recorded, with this message and 1000 as its second value.
		Assert.Equal(("your invite you to play this game", (int?)1000), Assert.Single(FB.Account.Requests));
	}

	[Fact]
	public void GameSceneShowsTheLoggedInPlayerAndInvitesOnlyWhenLoggedIn()
	{
		Start();
		FB.Account = Ann();
		Run("wait 0.1");
		Get<FBHolder>().FbLogin();
		// After a login, loading the game scene fills the name text and both picture sprites at
		// 200x200.
		Assert.Contains("scene 1 loaded\nFBUserName text \"Ann\"\nFBImage sprite 200x200\nFBImage2 sprite 200x200\n", Run("click OnePlayerBTN").Replace("\r", ""));
		Run("call FBHolder4Invite inviteFreinds");
		Assert.Single(FB.Account.Requests);

		// A fresh Start with an account but no login: the game scene's invite must record no
		// request.
		Start();
		FB.Account = Ann();
		Run("click OnePlayerBTN", "call FBHolder4Invite inviteFreinds");
		Assert.Empty(FB.Account.Requests);
	}

	[Fact]
	public void ShareFeedPostsTheMessageAndLinkWhenLoggedInElseLogsTheError()
	{
		Start();
		// Before login, shareFeed only logs the error.
		Assert.Contains("Error while posting feed", Run("call MainShowManager shareFeed"));
		FB.Account = Ann();
		Get<FBHolder>().FbLogin();
		Run("call MainShowManager shareFeed");
		IDictionary<string, string> post = Assert.Single(FB.Account.Posts);
		// The post carries exactly a message and a link, in that order, the link pointing at a
		// store page.
		Assert.Equal(new[] { "message", "link" }, post.Keys);
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", post["link"]);
	}
}
