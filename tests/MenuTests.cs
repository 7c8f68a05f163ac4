using UnityEngine;
using static Make;
using Xunit;

public class MenuTests : Scenes
{
	[Fact]
	public void MainMenuStartsWithSoundOnAndPlayLoadsTruckSelection ()
	{
		var menu = Script<MainMenuScript> ();
		Frames ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
		Assert.True (menu.MainMenuSound.isPlaying);
		Assert.True (menu.listner.activeSelf);
		menu.MenuButtonHandler (Button ("Play"));
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
	}
}
