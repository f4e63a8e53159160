/*
 * The intro (level 0), the main menu (level 1) and the name entry (level 5) are clicked through,
 * and the tests check the "level N loaded" or "quit" line each click prints.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void IntroGetsReadyAndLetsSkiLoadsTheMainMenu()
	{
		Game.Start(0, "frames 1");
		Assert.Equal("Get ready to ski!", Game.Get<GUIText>("IntroMenu").text);
		Assert.Contains("level 1 loaded", Game.Do("click 420 70\nframes 1"));
		Assert.NotNull(Engine.Find("MainMenu"));
	}

	[Theory]
	[InlineData(350, "level 2 loaded")]
	[InlineData(395, "level 3 loaded")]
	[InlineData(440, "level 4 loaded")]
	[InlineData(485, "level 0 loaded")]
	[InlineData(530, "quit")]
	public void MainMenuButtonsLoadTheirLevelOrQuit(int y, string printed)
	{
		Game.Start(1, "frames 1");
		Assert.Contains(printed, Game.Do("click 420 " + y + "\nframes 1"));
	}

	[Fact]
	public void AClickOnNoButtonChangesNothing()
	{
		Game.Start(1, "frames 1");
		// y 387 lies between the buttons at 350 and 395, and the empty output shows it hits
		// neither.
		string printed = Game.Do("click 420 387\nframes 2");
		Assert.Equal("", printed);
		Assert.False(Engine.quit);
		Assert.NotNull(Engine.Find("MainMenu"));
	}

	[Fact]
	public void NameEntryTakesTheNameGreetsOnEnterAndSkiesOn()
	{
		Game.Start(5, "frames 1\nclick 450 150\nframes 1\ntype Ann\nframes 1");
		Assert.Equal("Ann", Game.Get<AddScore>("AddScore").pname);
		Game.Do("key enter\nframes 1");
		Assert.Contains(GUI.lastFrame, r => r.kind == "Label" && r.text == "Hello Ann");
		Assert.DoesNotContain(GUI.lastFrame, r => r.kind == "TextField");
		Assert.Contains("level 1 loaded", Game.Do("click 450 100\nframes 1"));
	}
}
