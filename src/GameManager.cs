using UnityEngine;

public enum GameState {NotStart, Playing, PlayAnimation, Pause, Over};

/// <summary>
/// The round's state. The *State components listen to OnEnterState and do the work of each state.
/// </summary>
public class GameManager : MonoBehaviour {
	public delegate void OnEnterStateHandler(GameState state);

	public static event OnEnterStateHandler OnEnterState;

	public static GameState currentState;
	public static float playingTime; // seconds played this round

	void Start () {
		EnterGameState(GameState.NotStart);
	}

	void Update () {
		if (currentState == GameState.Playing) {
			playingTime += Time.deltaTime;
		}
	}

	public static void EnterGameState(GameState state) {
		currentState = state;
		if (OnEnterState != null) {
			OnEnterState(state);
		}
	}

	/// <summary>
	/// A new round: time, lives, coins and score of the round, combo, balls and popups.
	/// </summary>
	public static void Reset() {
		playingTime = 0;
		DataManager.lives = DataManager.maxLives;
		DataManager.collectedCoins = 0;
		DataManager.score = 0;
		Combo.Reset();
		SoccerManagerArcade.Reset();
		SoccerManagerEndless.Reset();
		ClearAllLabelSprite();
	}

	public static void ClearAllLabelSprite() {
		Display.Clear();
	}
}
