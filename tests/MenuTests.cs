/*
 * Drives the main menu through the GameTest helpers and checks the effect lines that Do returns,
 * in order. A "+" line records an object being shown and a "-" line records one being hidden.
 * MainMenu keeps isNext, soundNo, myMode and levelNo in static fields, and these outlive a
 * restart. That is why the first test sets AudioListener.volume and isNext before calling
 * Program.Start a second time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OpeningShowsTheSoundStateTheDollarsAndAfterNextTheLevels()
	{
		// The dollar count passed to Open comes back as the myDollars label text, so 42 reads
		// "42".
		Open(dollars: 42);
		var menu = Script<MainMenu>();
		Assert.True(menu.SoundOn.activeSelf);
		Assert.False(menu.SoundOff.activeSelf);
		Assert.Equal("42", menu.myDollars.text);
		Assert.True(Find("mainPanel").activeSelf);

		// With volume at 0 and isNext set, a fresh start shows SoundOff with soundNo 0 and opens
		// levelSelection in place of mainPanel.
		AudioListener.volume = 0;
		MainMenu.isNext = true;
		Program.Start();
		Assert.True(Script<MainMenu>().SoundOff.activeSelf);
		Assert.Equal(0, MainMenu.soundNo);
		Assert.True(Find("levelSelection").activeSelf);
		Assert.False(Find("mainPanel").activeSelf);
	}

	[Fact]
	public void PlayOpensTheLevelsAndBackReturns()
	{
		Open();
		// The button name " PLAY " keeps its spaces. Assert.Equal compares whole sequences, so the
		// hide must come before the show.
		Assert.Equal(new[] { "- mainPanel", "+ levelSelection" }, Do("click MenuSelection  PLAY "));
		Assert.Equal(new[] { "+ mainPanel", "- levelSelection" }, Do("click MenuSelection backfromlevel"));
	}

	[Fact]
	public void SoundOnSilencesAndSoundOffRestores()
	{
		Open();
		// SoundOn drives AudioListener.volume to 0 and SoundOff brings it back to 1.
		Assert.Equal(new[] { "- SoundOn", "+ SoundOff" }, Do("click MenuSelection soundon"));
		Assert.Equal(0, AudioListener.volume);
		Do("click MenuSelection soundoff");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Script<MainMenu>().SoundOn.activeSelf);
	}

	[Fact]
	public void RateUsAndPrivacyPolicyOpenTheirAddresses()
	{
		Open();
		// Each of these buttons produces exactly one OpenURL line with a fixed address.
		Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/details?id=com.example.carservice.game" }, Do("click MenuSelection rateus"));
		Assert.Equal(new[] { "OpenURL http://games.example/2018/09/privacy-policy-contents.html" }, Do("click MenuSelection pp"));
	}

	[Fact]
	public void QuitAndEscapeAskToExitNoStaysYesEnds()
	{
		Open();
		// The exit ad line comes before the panel swap.
		Assert.Equal(new[] { "ad: show exit ad", "- mainPanel", "+ exitDialog" }, Do("click MenuSelection quit"));
		Assert.Equal(new[] { "+ mainPanel", "- exitDialog" }, Do("click MenuSelection no"));
		// While mainPanel is up, Escape only adds exitDialog and leaves mainPanel shown.
		Assert.Equal(new[] { "+ exitDialog" }, Do("key Escape"));
		Do("click MenuSelection no", "click MenuSelection play");
		// Once levelSelection replaces mainPanel, neither Escape nor quit records any effect, and
		// the quit request stays unset until yes.
		Assert.Empty(Do("key Escape", "click MenuSelection quit"));
		Assert.False(Engine.QuitRequested);
		Do("click MenuSelection yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ModeAndCarButtonsSwitchTheirPanels()
	{
		Open();
		// Panels are set active by hand so that each click has something to hide.
		Find("modeSelection").SetActive(true);
		Assert.Equal(new[] { "+ exitDialog", "- modeSelection" }, Do("click MenuSelection challenging"));
		Assert.Equal(MainMenu.mode.challenging, MainMenu.myMode);
		Find("modeSelection").SetActive(true);
		Do("click MenuSelection checkpoint");
		Assert.Equal(MainMenu.mode.checkpoint, MainMenu.myMode);
		Find("modeSelection").SetActive(true);
		Find("mainPanel").SetActive(false);
		Assert.Equal(new[] { "+ mainPanel", "- modeSelection" }, Do("click MenuSelection backfrommode"));
		Find("carSelection").SetActive(true);
		Find("mainPanel").SetActive(false);
		Assert.Equal(new[] { "+ mainPanel", "- carSelection" }, Do("click MenuSelection backfromcar"));
		Find("freeModePanel").SetActive(true);
		Assert.Equal(new[] { "- freeModePanel" }, Do("click MenuSelection free"));
		Assert.Equal(MainMenu.mode.free, MainMenu.myMode);
		// Free mode reaches loadingPanel after a 2.2 second wait.
		Do("wait 2.2");
		Assert.True(Find("loadingPanel").activeSelf);
	}

	[Fact]
	public void ALevelShowsTheAdThenLoadsThePlayScene()
	{
		Open();
		Do("click MenuSelection play");
		// Choosing level3 hides the top-left banner and shows adLoading before any scene change.
		Assert.Equal(new[] { "ad: hide banner top left", "+ adLoading" }, Do("click MenuSelection level3"));
		var lines = Do("wait 2.6");
		// The interstitial is the first line recorded after 2.6 seconds.
		Assert.Equal("ad: show interstitial", lines[0]);
		Assert.Contains("+ loadingPanel", lines);
		Assert.Contains("- levelSelection", lines);
		var loading = Script<Loading>();
		// Mid-load, the label is the fill rounded to a percent: a fill of 0.456 gives 46, shown as
		// "46 %".
		Assert.InRange(loading.loadingImg.fillAmount, 0.01f, 0.99f);
		Assert.Equal(Mathf.RoundToInt(loading.loadingImg.fillAmount * 100) + " %", loading.precentage_lbl.text);
		// One more second finishes loading GamePlay at build index 1, and the static levelNo still
		// holds 3.
		Assert.Contains("scene GamePlay", Do("wait 1"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(3, MainMenu.levelNo);
	}
}
