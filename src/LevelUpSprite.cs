/*
 * Puts the game into its animation state while shown, then grants coins or shows an unlock when
 * destroyed.
 */
using UnityEngine;

public class LevelUpSprite : MonoBehaviour
{

	void OnEnable()
	{
		GameManager.EnterGameState(GameState.PlayAnimation);
	}

	void OnDestroy()
	{
		// Even levels, and any level at or past the level count, give 30 coins per level, so level
		// 4 gives 120. Odd levels below the count show unlock (level-1)/2, so level 5 shows 2.
		if(LevelManager.CurrentLevel % 2 == 0 || LevelManager.CurrentLevel >= LevelManager.GetLevelsCount())
		{	
			Display.ShowMoneyUnlock(-240, 30*LevelManager.CurrentLevel);
			DataManager.AddCoin(30*LevelManager.CurrentLevel);
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", 30* LevelManager.CurrentLevel, "GamePlay", "LevelUp");
		} else {
			Display.ShowUnlock(-240, (LevelManager.CurrentLevel-1)/2);		
		}
	}
}
