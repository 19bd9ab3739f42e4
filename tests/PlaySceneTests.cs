/*
 * Plays levels inside the GamePlay scene: the typed intro, spawn placement, the timer, pause and
 * scene reloads, unlocks and small helper scripts. Play(n) starts level n directly, while Open
 * with a level click walks the full menu path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlaySceneTests : GameTest
{
	[Fact]
	public void TheIntroTypesTheLevelThenStartsItAtItsSpawnPointAndMapIcon()
	{
		Open();
		Do("click MenuSelection level2", "wait 4.5");
		var selection = Script<LevelSeletion>();
		// Level n uses index n minus one, so level 2 shows Instructions[1] while levels[1] stays
		// hidden during the intro.
		Assert.True(selection.Instructions[1].activeSelf);
		Assert.False(selection.levels[1].activeSelf);
		Assert.StartsWith("Level 2", Script<WriteText>().textArea.text);
		// After the intro the TextPanel hides, the level object appears, and the timer logs a
		// start of 154 for level 2.
		var lines = Do("wait 3.5");
		Assert.Contains("- TextPanel", lines);
		Assert.Contains("+ Level 2", lines);
		Assert.Contains("levelTime: 154", lines);
		// The spawn point and the map icon target are both picked by level number.
		Assert.Equal(Find("spawnPoint 2").transform.position, Script<PlayerSpawnsPoint>().Player.transform.position);
		Assert.Same(Find("CarsIcon 2"), Script<MapController>().PlayerIcon.m_Target);
		Assert.False(GamePlay.Instance.powerSlider.activeSelf);

		Open();
		Do("click MenuSelection level7", "wait 4");
		// ClosePanel skips the intro wait and starts level 7 at once, with the timer enabled and
		// the power slider shown.
		Assert.Contains("+ Level 7", Do("click ClosePanel"));
		Assert.True(Script<TimerTest>().enabled);
		Assert.True(GamePlay.Instance.powerSlider.activeSelf);

		Open();
		Do("click MenuSelection level3", "wait 4.5");
		// Setting the static isText makes the full instruction text appear.
		WriteText.isText = true;
		Assert.Contains("+ Level 3", Do("wait 5"));
		Assert.Equal("Level 3 instructions", Script<WriteText>().textArea.text);
	}

	[Fact]
	public void EngineOnPlaysTheEngineHidesTheButtonAndFreesTheCar()
	{
		Play(2);
		Assert.True(GamePlay.Instance.engineOnButton.activeSelf);
		Do("click EngineOn");
		Assert.True(GamePlay.Instance.startEngine.isPlaying);
		Assert.False(GamePlay.Instance.engineOnButton.activeSelf);
		// Clicking EngineOn plays the start sound, hides the button and only then gives the player
		// control of the car.
		Assert.True(Script<PlayerScript2>().GetComponent<RCC_CarControllerV3>().canControl);
	}

	[Fact]
	public void PauseResumeRestartMenuAndNext()
	{
		Play(1);
		// Pause pauses audio and freezes time, and the ad lines follow 2.3 seconds later. Only the
		// first three lines are compared.
		Assert.Equal(new[] { "+ pausePanel", "+ adLoading" }, Do("click Pause"));
		Assert.True(AudioListener.pause);
		Assert.Equal(new[] { "ad: show gameplay ad", "ad: show banner top left", "- adLoading" }, Do("wait 2.3").Take(3));
		Assert.Equal(0, Time.timeScale);
		Do("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Contains("scene GamePlay", Do("click Restart"));
		// Going back through Menu sets Loading1.isAds and opens mainPanel. Next reopens the menu
		// on levelSelection.
		Assert.Contains("scene MainMenu", Do("wait 4", "click Menu"));
		Assert.True(Loading1.isAds);
		Assert.True(Find("mainPanel").activeSelf);
		Do("click MenuSelection level1", "wait 4");
		Assert.Contains("scene MainMenu", Do("click Next", "wait 0.02"));
		Assert.True(Find("levelSelection").activeSelf);
	}

	[Fact]
	public void TheTimerCountsDownAndFailsAt00()
	{
		Play(8);
		// On level 8 the timer reads 95 after 10 seconds. After 95 more it shows "00", opens the
		// fail panel and stops time.
		Assert.Contains("levelTime: 95", Do("wait 10"));
		Do("wait 95");
		var timer = Script<TimerTest>();
		Assert.Equal("00", timer.levelTime.text);
		Assert.True(timer.LevelFailPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ALevelCompletePanelUnlocksTheNextLevelOnly()
	{
		Play(4);
		// Completing level 4 stores 5 in "levels".
		Do("touch end");
		Assert.Equal(5, PlayerPrefs.GetInt("levels"));
		Play(2);
		// A saved value of 9 survives completing level 2, so completing a level never lowers
		// "levels".
		PlayerPrefs.SetInt("levels", 9);
		Script<PlayerScript2>().LevelCompletePanel.SetActive(true);
		Assert.Equal(9, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void TheRKeyReloadsTheScene()
	{
		Play(1);
		Assert.Contains("scene GamePlay", Do("key R"));
	}

	[Fact]
	public void CheckpointColorPickerAndControlButtons()
	{
		Play(1);
		var checkpoint = Script<RotateCheckpoint>();
		checkpoint.rotateX = true;
		checkpoint.transform.rotation = Quaternion.identity;
		Do("wait 1");
		// Starting from identity, one second gives the x component of a 100-degree turn about X,
		// and y stays 0.
		Assert.Equal(Quaternion.Euler(100, 0, 0).x, checkpoint.transform.rotation.x, 3);
		Assert.Equal(0, checkpoint.transform.rotation.y);

		var picker = Script<ColorPickerBySliders>();
		picker.redSlider.value = 0.2f;
		// A green value of 2 comes out as 1 in the color, and blue stays 0.
		picker.greenSlider.value = 2;
		Do("wait 0.02");
		Assert.Equal(new Color(0.2f, 1, 0), picker.color);

		var buttons = Script<HideButtons>();
		// HideBtns disables the Image on btn[2] and ShowBtns turns it back on.
		Do("click HideBtns");
		Assert.False(buttons.btn[2].GetComponent<Image>().enabled);
		Do("click ShowBtns");
		Assert.True(buttons.btn[2].GetComponent<Image>().enabled);
	}
}
