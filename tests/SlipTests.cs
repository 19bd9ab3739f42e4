/*
 * Checks level-specific outcomes: a level 6 timeout completing the level, level 10 instructions
 * and level 5 texture swap.
 */
using UnityEngine;
using Xunit;

public class SlipTests : GameTest
{
	[Fact]
	public void TimeOutCompletesLevels4And6InsteadOfFailing()
	{
		Play(6);
		// After 178 seconds the complete panel shows, while the fail panel and adLoading stay
		// hidden.
		Do("wait 178");
		var player = Script<PlayerScript4>();
		Assert.True(player.LevelCompletePanel.activeSelf);
		Assert.False(Script<TimerTest>().LevelFailPanel.activeSelf);
		Assert.False(player.adLoading.activeSelf);
	}

	[Fact]
	public void Level10TypesItsOwnInstructions()
	{
		Open();
		Do("click MenuSelection level10", "wait 8");
		Assert.Equal("Level 10 instructions", Script<WriteText>().textArea.text);
	}

	[Fact]
	public void Level5CarTurnsDirtyBeforeTheWash()
	{
		Play(5);
		Do("wait 3.1");
		var player = Script<PlayerScript5>();
		Assert.Same(player.tex2, player.myMaterial.mainTexture);
	}
}
