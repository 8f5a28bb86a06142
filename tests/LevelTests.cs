using UnityEngine;
using Xunit;

// EXP, level up and its reward (LevelManager, LevelUpSprite).
public class LevelTests : RuleTest
{
	// Each level needs the table's EXP (20 at level 0), 500 more a level past the table (2500 at level 13);
	// reaching it moves up a level with the rest carried over, and both are saved.
	[Theory]
	[InlineData(0, 0, 19, 0, 19)]
	[InlineData(0, 0, 25, 1, 5)]
	[InlineData(13, 2498, 1, 13, 2499)]
	[InlineData(13, 2499, 1, 14, 0)]
	public void EXPLevelsUpAtTheLevelsThresholdAndIsSaved(int level, int exp, int add, int levelAfter, int expAfter)
	{
		StartGame();
		LevelManager.CurrentLevel = level;
		LevelManager.CurrentEXP = exp;
		LevelManager.AddEXP(add);
		Run("wait 1.2");
		Assert.Equal(levelAfter, LevelManager.CurrentLevel);
		Assert.Equal(expAfter, LevelManager.CurrentEXP);
		Assert.Equal(levelAfter, PlayerPrefs.GetInt("CurrentLevel", 0));
		Assert.Equal(expAfter, PlayerPrefs.GetInt("CurrentEXP", 0));
		Assert.Equal(levelAfter > level, Active("SpriteLevelUp_GRP"));
	}

	// An Endless catch that reaches a new level pauses for the level-up sprite; an even or the last level then pays
	// 30 coins a level, an odd one unlocks item (level-1)/2 instead; then Ready/Go again.
	[Theory]
	[InlineData(2, 60, "SpriteMoneyUnlock(Clone)", "+60")]
	[InlineData(5, 0, "SpriteUnlock(Clone)", "2")]
	[InlineData(13, 390, "SpriteMoneyUnlock(Clone)", "+390")]
	public void LevelUpPaysCoinsOnEvenAndLastLevelsElseUnlocks(int level, int reward, string popup, string text)
	{
		Play("BtnEndless");
		LevelManager.CurrentLevel = level - 1;
		LevelManager.CurrentEXP = LevelManager.GetExpForLevel(level - 1) - 1;
		Run("hit GoalHolder", "wait 0.6");
		Assert.Equal(level, LevelManager.CurrentLevel);
		Assert.Equal(GameState.PlayAnimation, GameManager.currentState);
		Run("wait 1.6");
		Assert.Equal(1 + reward, DataManager.collectedCoins);
		Assert.Equal(text, Text(popup));
		Run("wait 3.2");
		Assert.Equal(GameState.Playing, GameManager.currentState);
	}
}
