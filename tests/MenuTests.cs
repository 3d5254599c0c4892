using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartCountsTheStartAndShowsTheTitle()
	{
		string prefs = Game.Prefs();
		Game.Start(false, prefs);
		Assert.Equal(new[] { "Host:", "EnterGame:01", "LevelRestart:00" }, GA.API.Design.events);
		Assert.Equal("Main Camera", GameObject.Find("TitleScreen(Clone)").transform.parent.name);
		Assert.True(GameObject.Find("Title(Clone)"));
		Assert.True(GameObject.Find("button_Arcade"));
		Assert.False(GameObject.Find("button_Continue"));
		Assert.True(Game.Playing("MenuSound"));
		Host host = new Host(false, prefs);
		host.Wait(3.1f);
		Assert.False(GameObject.Find("LoadingStartGame(Clone)"));
		Assert.Contains("EnterGame:02", GA.API.Design.events);
		Assert.Empty(Engine.errors);
	}
}
