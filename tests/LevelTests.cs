/*
 * Plays each of the ten levels through the example's commands and checks the game's scripts by
 * their public fields, the saved dollars and the lines each command prints. Every case starts with
 * Play, which resets the saved values, restarts the player on the menu and opens the level, so
 * several Play calls in one test run as independent games. A wait of s seconds runs s / 0.02
 * frames, rounded: "wait 2.1" is 105 frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void Level1FuelWashRiderAndTheWayOut()
	{
		Play(1, dollars: 2);
		var player = Script<PlayerScript>();
		// Run reports the engine button with a "+ name" line because it was switched on during the
		// wait.
		Assert.Contains("+ engineOnButton", Do("wait 4"));
		Assert.Equal(1, player.Gate1.GetInteger("OpenGate"));
		Assert.Equal(1, player.Bachi.GetInteger("bachi"));
		// 2 saved plus 15 collected gives the label "Coins: 17", printed because its text changed.
		Assert.Contains("Coins: 17", Do("click EngineOn", "touch dollar 15"));
		Do("touch front", "touch back", "wait 6.5");
		Assert.Equal(10, player.feul.GetComponent<Slider>().value);
		Assert.True(player.secondCoins.activeSelf);
		Assert.True(player.mapItems[1].enabled);
		// The first map item's component has been destroyed, so its object no longer holds one.
		Assert.Null(player.mapItems[0].gameObject.GetComponent<bl_MiniMapItem>());
		// 17 plus the 10 second coins ends at 2, so the fuel and the wash take 25 together.
		Assert.Contains("Coins: 2", Do("touch dollar 10", "touch inwash", "wait 2.1"));
		Assert.True(player.EngineButton.activeSelf);

		// The pivot is moved first so that the car taking its position can be told apart from the
		// origin.
		player.PivotOfWashMachine.transform.position = new Vector3(1, 2, 3);
		Do("click EngineOnOff", "wait 8.1");
		var wash = Script<WashMachineController>();
		Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
		Assert.True(wash.cam.activeSelf);
		Assert.Same(wash.tex2, player.CarMat.mainTexture);
		// The control buttons' images are off while the wash runs and are back on four seconds
		// later.
		Assert.False(Script<HideButtons>().btn[0].GetComponent<Image>().enabled);
		Do("wait 4");
		Assert.True(player.EngineOnButton.activeSelf);
		Assert.True(Script<HideButtons>().btn[0].GetComponent<Image>().enabled);
		Do("click EngineOnOnly");
		Assert.True(player.GetComponent<RCC_CarControllerV3>().canControl);

		player.carPos2.transform.position = new Vector3(4, 5, 6);
		Do("touch pick");
		Assert.Equal(new Vector3(4, 5, 6), player.transform.position);
		Assert.Equal(1, player.Bacha.GetInteger("man"));
		Do("touch malepoint");
		Assert.Equal(2, player.Bacha.GetInteger("man"));
		Assert.Same(player.transform, player.obj.transform.parent);
		// Child 1 of the car is the door that Scenes.Car adds after the body.
		Assert.True(player.transform.GetChild(1).GetComponent<Animator>().enabled);
		Do("wait 4");
		Assert.False(player.GetComponent<Rigidbody>().isKinematic);
		Assert.Contains("+ LevelCompletePanel", Do("touch end", "wait 1.1"));
		Assert.Equal(2, player.Gate2.GetInteger("OpenGate"));
		Assert.Equal(2, PlayerPrefs.GetInt("dollars"));
		// The ad stub only logs, so the ad shows up as this printed line.
		Assert.Contains("ad: show gameplay ad", Do("wait 2.3"));
	}

	[Fact]
	public void Levels1And9FailWithoutFuelWithoutCoinsOrOnTheHurdle()
	{
		Play(9);
		Do("touch feul");
		Assert.Equal("You didn't fill fuel from filling pump.", Script<PlayerScript>().levelFailReason.text);
		Assert.True(Script<PlayerScript>().levelFailPanel.activeSelf);

		// Each Play restarts the player with fresh saved values, so this case does not see the
		// level 9 fail before it.
		Play(1, dollars: 14);
		Do("touch front", "touch back");
		// With 14 saved coins and none collected, the fuel stop shows the not-enough-coins panel,
		// and the fail panel follows within the 3.1 s wait.
		Assert.True(Script<PlayerScript>().dontEnoughCoinsPanel.activeSelf);
		Do("wait 3.1");
		Assert.Equal("You didn't collect coins. Go back and collect Coins.", Script<PlayerScript>().levelFailReason.text);
		Assert.True(Script<PlayerScript>().levelFailPanel.activeSelf);

		Play(1, dollars: 15);
		// 15 coins get past the fuel stop, yet the wash then fails and its engine button stays
		// hidden.
		Do("touch front", "touch back", "wait 7", "touch inwash", "wait 3.1");
		Assert.True(Script<PlayerScript>().levelFailPanel.activeSelf);
		Assert.False(Script<PlayerScript>().EngineButton.activeSelf);

		Play(9);
		Do("touch hardle");
		Assert.True(Script<PlayerScript>().levelFailPanel.activeSelf);
	}

	[Fact]
	public void Level2PaysForTheOilChangeFromTheCollectedCoins()
	{
		Play(2, dollars: 2);
		Do("touch dollar 13", "touch oil");
		var player = Script<PlayerScript2>();
		Assert.Equal("you will have to pay 13 coins.", player.dollarsText.text);
		Do("wait 2.1");
		// 2 saved plus 13 collected, less the 13 paid, leaves the counter at 2.
		Assert.Equal(2, CoinsCollecter.Instance.counter);
		Assert.True(player.cam2.activeSelf);
		// 40 seconds is 2000 frames, which covers the whole oil change in this test.
		Do("wait 40");
		Assert.Equal(2, player.bont.GetInteger("bont"));
		Assert.True(player.oil.value > 0);
		Assert.True(player.LevelCompletePanel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("dollars"));
	}

	[Fact]
	public void Level2FailsWithTooFewCoins()
	{
		Play(2, dollars: 3);
		Do("touch dollar 9", "touch oil", "wait 3.1");
		var player = Script<PlayerScript2>();
		Assert.Equal("You didn't collect coins.", player.failReason.text);
		Assert.True(player.levelFailPanel.activeSelf);
		// A failed level still saves what it counted: 3 saved plus 9 collected is 12.
		Assert.Equal(12, PlayerPrefs.GetInt("dollars"));
	}

	[Fact]
	public void Level3OpensTheShutterPaintsTheCarAndParks()
	{
		Play(3, dollars: 4);
		var player = Script<PlayerScript3>();
		Do("touch shutter");
		Assert.Equal(1, player.Shutter.GetInteger("shutter"));
		// The parking area is not active yet, so Touch finds nothing tagged front and prints only
		// its own line.
		Assert.Equal(new[] { "no active object tagged front" }, Do("touch front"));
		Do("touch dollar 15", "touch end", "wait 2.1");
		// 4 saved plus 15 collected, less 15 for the paint, leaves 4.
		Assert.Equal(4, CoinsCollecter.Instance.counter);
		Assert.True(player.Cam2.activeSelf);
		Do("wait 8");
		Assert.Same(player.tex2, player.mymaterial.mainTexture);
		Assert.True(player.parkingArea.activeSelf);
		Assert.True(player.mapItems[1].enabled);
		Do("touch front");
		Assert.True(player.LevelCompletePanel.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("dollars"));
	}

	[Fact]
	public void Level3FailsWithTooFewCoins()
	{
		Play(3, dollars: 14);
		Do("touch end", "wait 3.1");
		Assert.Equal("You didn't collect coins.", Script<PlayerScript3>().failReason.text);
		Assert.True(Script<PlayerScript3>().levelFailPanel.activeSelf);
	}

	[Fact]
	public void Levels4And6CountCoinsAndCompleteAtTheEnd()
	{
		Play(4, dollars: 1);
		// 1 saved plus 5 collected shows as 6 on the coins label.
		Assert.Contains("coinsCollection: 6", Do("touch dollar 5"));
		Do("touch end");
		Assert.True(Script<PlayerScript4>().LevelCompletePanel.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("dollars"));
	}

	[Fact]
	public void Levels4And6FailOnTheHurdle()
	{
		Play(6);
		Do("touch hardle");
		Assert.True(Script<PlayerScript4>().levelFailPanel.activeSelf);
		Assert.False(Script<PlayerScript4>().LevelCompletePanel.activeSelf);
	}

	[Fact]
	public void Level5PaysForTheWashFromTheSavedCoins()
	{
		Play(5, dollars: 20);
		var player = Script<PlayerScript5>();
		Do("touch inwash", "wait 2.1");
		Assert.True(player.EngineButton.activeSelf);
		// 20 saved less 12 for the wash leaves 8; with 11, the next test fails.
		Assert.Equal(8, PlayerPrefs.GetInt("dollars"));
		player.pointOfCar.transform.position = new Vector3(1, 2, 3);
		Do("click EngineOnOff");
		Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
		Assert.True(Script<WashMachineController>().waterParticles[3].activeSelf);
		Do("wait 12.1");
		Assert.True(player.EngineOffButton.activeSelf);
		// The panel is not up 2.9 s after the click (146 frames, one of them from the click
		// itself) but is there 0.2 s later.
		Do("click EngineOnOnly", "wait 2.9");
		Assert.False(player.LevelCompletePanel.activeSelf);
		Do("wait 0.2");
		Assert.True(player.LevelCompletePanel.activeSelf);

		Play(5);
		Do("touch end");
		Assert.True(Script<PlayerScript5>().LevelCompletePanel.activeSelf);
	}

	[Fact]
	public void Level5FailsWithTooFewSavedCoins()
	{
		Play(5, dollars: 11);
		Do("touch inwash", "wait 3.1");
		Assert.Equal("You didn't collect coins.", Script<PlayerScript5>().levelFailReason.text);
		Assert.True(Script<PlayerScript5>().levelFailPanel.activeSelf);
		Assert.False(Script<PlayerScript5>().EngineButton.activeSelf);
		// The 11 saved coins are kept when the wash is refused.
		Assert.Equal(11, PlayerPrefs.GetInt("dollars"));
	}

	[Fact]
	public void Levels7And10FillPetrolThenChangeTheOil()
	{
		Play(7, dollars: 31);
		var player = Script<PlayerScript6>();
		Do("touch front", "wait 2.1");
		Assert.True(player.petrolSlider.activeSelf);
		// 31 saved less 15 for the petrol leaves 16, which the oil change then uses up.
		Assert.Equal(16, PlayerPrefs.GetInt("dollars"));
		Do("wait 5");
		Assert.Equal(100, player.petrol.value);
		Assert.True(player.parkingPrefab.activeSelf);
		Assert.True(player.mapItems[1].enabled);
		Do("touch oil", "wait 2.1");
		Assert.Equal(0, PlayerPrefs.GetInt("dollars"));
		Assert.True(player.cam2.activeSelf);
		Do("wait 40");
		Assert.True(player.LevelCompletePanel.activeSelf);
	}

	[Fact]
	public void Levels7And10FailWithTooFewCoinsAtEitherStopOrOnTheHurdle()
	{
		Play(10, dollars: 14);
		Do("touch front", "wait 3.1");
		Assert.True(Script<PlayerScript6>().levelFailPanel.activeSelf);
		Assert.False(Script<PlayerScript6>().petrolSlider.activeSelf);

		// 15 coins pay for the petrol and leave none for the oil change, which fails.
		Play(7, dollars: 15);
		Do("touch front", "wait 7.1", "touch oil", "wait 3.1");
		Assert.Equal("You didn't collect coins.", Script<PlayerScript6>().failReason.text);
		Assert.True(Script<PlayerScript6>().levelFailPanel.activeSelf);

		Play(10);
		Do("touch hardle");
		Assert.True(Script<PlayerScript6>().levelFailPanel.activeSelf);
	}

	[Fact]
	public void Level8PaintsTheCarForSavedCoins()
	{
		Play(8, dollars: 15);
		var player = Script<PlayerScript8>();
		Do("touch shutter", "touch end", "wait 2.1");
		// The paint takes all 15 saved coins; with 14, the next test fails and the coins stay
		// saved.
		Assert.Equal(0, PlayerPrefs.GetInt("dollars"));
		Do("wait 12");
		Assert.Same(player.tex2, player.mymaterial.mainTexture);
		Assert.True(player.parkingArea.activeSelf);
		Do("touch front");
		Assert.True(player.LevelCompletePanel.activeSelf);
	}

	[Fact]
	public void Level8FailsWithTooFewSavedCoins()
	{
		Play(8, dollars: 14);
		Do("touch end", "wait 3.1");
		Assert.Equal("You didn't collect coins.", Script<PlayerScript8>().failReason.text);
		Assert.True(Script<PlayerScript8>().levelFailPanel.activeSelf);
		Assert.Equal(14, PlayerPrefs.GetInt("dollars"));
	}
}
