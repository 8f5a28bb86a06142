using UnityEngine;
using Xunit;

// Shared by the rule tests: a round started as the user starts it, and the ball in flight.
public abstract class RuleTest : GameTest
{
	// Main menu, the mode button, Ready/Go: the first ball was kicked and is flying (~1.9 s after it appeared).
	protected void Play(string modeButton)
	{
		StartGame();
		Run("click " + modeButton, "wait 3.5");
		Assert.Equal(GameState.Playing, GameManager.currentState);
		Assert.Equal(BallState.Moving, Ball().CurrentState);
	}

	// the newest ball, as the hit command picks it
	protected Soccer Ball()
	{
		Soccer ball = null;
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Soccer"))
			if (g.GetComponent<Soccer>() != null) ball = g.GetComponent<Soccer>();
		return ball;
	}

	protected string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
}

// Scoring, coins, combo, lives and the gloves during a round (Soccer, SoccerAddLife, DataManager, Combo, GlovesMove).
public class PlayRuleTests : RuleTest
{
	// A catch adds one to the combo (not a three-ball catch), then scores 50 x combo (Normal), 250 x combo
	// (Banana/Thunder) or 500 x combo (corner, three-ball, real/fake) and pays combo/4+1, (combo+1) x 5 or
	// (combo+1) x 10 coins; Endless pays as much EXP again, Arcade none.
	[Theory]
	[InlineData("BtnArcade", BallStyle.Normal, 6, 350, 2, 7)]
	[InlineData("BtnArcade", BallStyle.Banana, 2, 750, 20, 3)]
	[InlineData("BtnArcade", BallStyle.CornerBall, 2, 1500, 40, 3)]
	[InlineData("BtnArcade", BallStyle.ThreeBall, 2, 1000, 30, 2)]
	[InlineData("BtnEndless", BallStyle.Normal, 0, 50, 1, 1)]
	[InlineData("BtnEndless", BallStyle.Banana, 0, 250, 10, 1)]
	[InlineData("BtnEndless", BallStyle.ThreeBall, 0, 500, 10, 0)]
	public void CatchScoresAndPaysByBallStyleAndCombo(string mode, BallStyle style, int combo, int score, int coins, int comboAfter)
	{
		Play(mode);
		Ball().Style = style;
		Combo.count = combo;
		Run("hit GoalHolder", "wait 0.6");
		Assert.Equal(score, DataManager.score);
		Assert.Equal(coins, DataManager.collectedCoins);
		Assert.Equal(coins, DataManager.totalCoins);
		Assert.Equal(comboAfter, Combo.count);
		Assert.Equal(mode == "BtnEndless" ? coins : 0, LevelManager.CurrentEXP);
	}

	// A block scores 10 x 2 x combo for a banana ball at once; its coins, (combo+1) x 2, come 0.2 s later and not
	// at all when the ball goes in meanwhile (which costs a life and the combo).
	[Theory]
	[InlineData(false, 8, 3, 3)]
	[InlineData(true, 0, 2, 0)]
	public void BlockPaysCoinsAFifthOfASecondLaterUnlessTheBallGoesIn(bool goesIn, int coins, int lives, int combo)
	{
		Play("BtnArcade");
		Ball().Style = BallStyle.Banana;
		Combo.count = 3;
		Run("hit Gloves");
		Assert.Equal(60, DataManager.score);
		Assert.Equal(0, DataManager.totalCoins);
		if (goesIn) Run("hit Goal");
		Run("wait 0.25");
		Assert.Equal(coins, DataManager.totalCoins);
		Assert.Equal(lives, DataManager.lives);
		Assert.Equal(combo, Combo.count);
	}

	// A goal breaks the combo in both modes; in Arcade it costs a life and the last one ends the round with the
	// double-reward offer; Endless has no lives to lose.
	[Theory]
	[InlineData("BtnArcade", 1, 0, GameState.Over, MenuState.DoubleRewardMenu)]
	[InlineData("BtnEndless", 1, 1, GameState.Playing, MenuState.GamePlayingMenu)]
	public void GoalBreaksTheComboAndCostsAnArcadeLife(string mode, int lives, int livesAfter, GameState state, MenuState menu)
	{
		Play(mode);
		DataManager.lives = lives;
		Combo.count = 4;
		Run("hit Goal");
		Assert.Equal(0, Combo.count);
		Assert.Equal(livesAfter, DataManager.lives);
		Assert.Equal(state, GameManager.currentState);
		Assert.Equal(menu, MenuManager.currentState);
		Assert.Equal(menu == MenuState.DoubleRewardMenu, Active("DoubleRewardMenu"));
	}

	// Under three lives a kick may bring the life ball (with this seed it does); its catch gives a life up to the
	// maximum. At full lives the same draw brings a plain ball.
	[Theory]
	[InlineData(2, 2, true, 3)]
	[InlineData(2, 3, true, 3)]
	[InlineData(3, 3, false, 3)]
	public void LifeBallComesUnderThreeLivesAndGivesALifeUpToTheMaximum(int livesAtKick, int livesAtCatch, bool lifeBall, int livesAfter)
	{
		StartGame();
		Run("click BtnArcade");
		DataManager.lives = livesAtKick;
		Random.InitState(LifeBallSeed);
		Run("wait 3.5");
		Assert.Equal(lifeBall, Ball() is SoccerAddLife);
		DataManager.lives = livesAtCatch;
		Run("hit GoalHolder");
		Assert.Equal(livesAfter, DataManager.lives);
		Assert.Equal(1, DataManager.totalCoins);
	}

	const int LifeBallSeed = 1;

	// A restart drops the kick under way: at level 11 the fourth kick is a three-ball trick (one ball a second);
	// restarted after its first ball, only the new round's kick is in play.
	[Fact]
	public void RestartDropsTheBallsOfATrickUnderWay()
	{
		PlayerPrefs.SetInt("CurrentLevel", 11);
		StartGame();
		Run("click BtnEndless", "wait 15.3");
		Assert.Equal(BallStyle.ThreeBall, Ball().Style);
		Run("click BtnPause", "click BtnRestart", "wait 2.5");
		Assert.Equal(1, SoccerManagerEndless.LiveCount);
	}

	// The gloves follow the pointer only while a round is being played and the button is held.
	[Theory]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void GlovesFollowThePointerOnlyWhilePlayingAndHeld(bool playing, bool held, bool follows)
	{
		if (playing) Play("BtnArcade");
		else StartGame();
		Transform gloves = GameObject.FindGameObjectWithTag("Gloves").transform;
		Vector3 start = gloves.position;
		Run("mouse 1500 700");
		if (held) Run("down");
		Run("mouse 1600 800", "wait 0.1");
		Assert.Equal(follows, gloves.position.x > start.x + 0.3f);
		if (!follows) Assert.Equal(start, gloves.position);
	}
}
