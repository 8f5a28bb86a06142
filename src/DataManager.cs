using UnityEngine;

public enum GameMode {Arcade, Endless};
// Store items by index: the soccer managers and StoreManager index their prefab arrays with these.
public enum BallModel {Soccer01, Soccer02, Soccer03, Soccer04, Soccer05, Soccer06, Bomb01, Fire01};
public enum BallEffect {None, Effect01, Effect02, Effect03, Effect04, Effect05, Effect06};
public enum Gloves {Gloves01, ColorGloves};
public enum Players {Player01, Player02, Player03};

/// <summary>
/// Coins, lives, score and the equipped items, kept in statics. Saved values are loaded in Awake.
/// </summary>
public class DataManager : MonoBehaviour {
	public static GameMode mode;
	public static BallModel model;
	public static BallEffect effect;
	public static Gloves gloves;
	public static Players player;

	public static int lives;
	public static int maxLives = 3;
	public static int totalCoins;
	public static int collectedCoins; // this round
	public static int score; // this round
	public static bool debugging = false;

	void Awake () {
		LoadData();
	}

	public static void AddCoin(int count) {
		collectedCoins += count;
		AddTotalCoins(count);
	}

	public static void AddTotalCoins(int count) {
		totalCoins += count;
		PlayerPrefs.SetInt("TotalCoins", totalCoins);
	}

	public static void ReduceCoin(float count) {
		AddTotalCoins(-(int)count);
	}

	public static void AddCoinAndEXP(int count) {
		AddCoin(count);
		LevelManager.AddEXP(count);
	}

	public static void AddScore(int count) {
		score += count;
	}

	public static void AddLife() {
		if (lives < maxLives) {
			lives++;
		}
	}

	/// <summary>
	/// The last life ends the round; further goals after that cost nothing.
	/// </summary>
	public static void ReduceLife() {
		if (lives <= 0) {
			return;
		}
		lives--;
		if (lives == 0) {
			GameManager.EnterGameState(GameState.Over);
			MenuManager.EnterMenuState(MenuState.DoubleRewardMenu);
		}
	}

	public static void IncreaseOneMaxLife() {
		if (maxLives < 10) {
			maxLives++;
			PlayerPrefs.SetInt("MaxLives", maxLives);
		}
	}

	public static void SetBallModel(BallModel m) {
		model = m;
		PlayerPrefs.SetInt("BallModel", (int)m);
	}

	public static void SetBallEffect(BallEffect e) {
		effect = e;
		PlayerPrefs.SetInt("BallEffect", (int)e);
	}

	public static void SetGloves(Gloves g) {
		gloves = g;
		PlayerPrefs.SetInt("Gloves", (int)g);
	}

	public static void SetPlayers(Players p) {
		player = p;
		PlayerPrefs.SetInt("Players", (int)p);
	}

	private void LoadData() {
		totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		maxLives = PlayerPrefs.GetInt("MaxLives", 3);
		model = (BallModel)PlayerPrefs.GetInt("BallModel", 0);
		effect = (BallEffect)PlayerPrefs.GetInt("BallEffect", 0);
		gloves = (Gloves)PlayerPrefs.GetInt("Gloves", 0);
		player = (Players)PlayerPrefs.GetInt("Players", 0);
	}
}
