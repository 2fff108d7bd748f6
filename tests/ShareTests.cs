/*
 * Clicks Share and checks that the Android activity started exactly one chooser titled Share Via,
 * wrapping a plain-text SEND intent whose subject and text are both the game's store link.
 */
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
	[Fact]
	public void ShareButtonStartsAChooserAroundASendIntentWithTheGamesSubjectAndText()
	{
		Start();
		Run("click ShareBTN", "wait 0.1");
		// The activity is read as the game reaches it, through the static currentActivity of the
		// player class.
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser = Assert.Single(activity.Started);
		Assert.Equal("Share Via", chooser.Values["android.intent.extra.TITLE"]);
		var intent = (AndroidJavaObject)chooser.Values["android.intent.extra.INTENT"];
		Assert.Equal("android.intent.action.SEND", intent.Values["action"]);
		Assert.Equal("text/plain", intent.Values["type"]);
		const string link = "https://play.google.com/store/apps/details?id=com.example.boardgame&hl=en";
		Assert.Equal(link, intent.Values["android.intent.extra.SUBJECT"]);
		Assert.Equal(link, intent.Values["android.intent.extra.TEXT"]);
	}
}
