using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void AboutButtonShowsAndAboutXHidesTheAboutScreen()
	{
		Start();
		Assert.Contains("AboutScreen shown", Run("wait 3", "click AboutBTN"));
		Assert.True(Find("AboutScreen").activeSelf);
		Assert.Contains("AboutScreen hidden", Run("click AboutXBTN"));
		Assert.False(Find("AboutScreen").activeSelf);
	}
}
