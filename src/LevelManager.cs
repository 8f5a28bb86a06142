/*
 * Keeps the player's level and experience as static state, animates experience gains with iTween
 * and saves progress to PlayerPrefs. Awake copies the inspector UI references into static fields
 * so the static methods can reach them, and Update redraws labels and sliders from the statics
 * every frame. AddEXP tweens CurrentEXP toward the current threshold. The tween's oncomplete
 * message, OnUpgrade or SaveLevelData, is sent to this object. On a level-up, Upgrade calls AddEXP
 * again with the leftover experience.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	/// <summary>
	/// Experience needed to finish each level index; levels past the table use the formula in
	/// GetExpForLevel.
	/// </summary>
	private static int[] levelEXPs = {
		20,
		50,
		100,
		130,
		200,
		210,
		250,
		300,
		320,
		360,
		600,
		800,
		2000
	};
	public UILabel[] levelLabel;
	public UILabel levelLabelEXP;
	public UISlider[] levelProgressBar;

	public static int CurrentLevel;
	public static int CurrentEXP;
	public static int TotalLevel;

	private static UILabel[] _levelLabel;
	private static UILabel _levelLabelEXP;
	private static UISlider[] _levelProgressBar;
	private static GameObject _gameObject;
    private static int increasedCount;

	void Awake () {
		_levelLabel = levelLabel;
		_levelLabelEXP = levelLabelEXP;
		_levelProgressBar = levelProgressBar;
		_gameObject = gameObject;
		TotalLevel = levelEXPs.Length;

		LoadLevelData();
	}

	public static int GetLevelsCount() {
		return levelEXPs.Length;
	}

    /// <summary>
    /// Example: the table has 13 entries, so level 12 needs 2000 and level 14 needs 2000 + (14 -
    /// 12) * 500 = 3000.
    /// </summary>
    public static int GetExpForLevel(int level) {
        if (level <= levelEXPs.Length - 1) {
            return levelEXPs[level];
        }

        return levelEXPs[levelEXPs.Length - 1] + (level -  (levelEXPs.Length - 1)) * 500;
    }
	
	private static void Upgrade() {
        int originalExp = GetExpForLevel(CurrentLevel);
		int carriedExp = CurrentEXP - originalExp;
		CurrentLevel ++;
		// The rest is added to the new level from 0, so it can level up again.
		CurrentEXP = 0;
		AddEXP(carriedExp);

		// The level-up banner is shown only when one is not already in the scene.
		if (GameObject.Find("SpriteLevelUp_GRP") == null) {
			Display.ShowLevelUp(-240);
		}

		print("Upgrade");
	}

	public static void AddEXP(int count) { // count is number of EXP
        // Holds the overflow past the threshold until OnUpgrade adds it back; a later AddEXP call
        // overwrites it.
        increasedCount = count;
		// Example: at level 0 with 10 EXP and 25 added, 35 >= 20, so the overflow is 15 and the
		// tween runs 10 to 20. OnUpgrade makes it 35, and Upgrade moves to level 1 and adds 15
		// again, which ends below 50 and is saved.
		if (CurrentEXP + count >= GetExpForLevel(CurrentLevel)) {
            increasedCount = count - (GetExpForLevel(CurrentLevel) - CurrentEXP);
			AnimationEXPValue(CurrentEXP, GetExpForLevel(CurrentLevel), "OnUpgrade");
		} else {
			// Progress is saved only on this branch, so a chain of level-ups is written once the
			// last chained call ends below a threshold.
			AnimationEXPValue(CurrentEXP, Mathf.Clamp(CurrentEXP + count, 0, GetExpForLevel(CurrentLevel)), "SaveLevelData");
		}
	}

	private static void SetLevelUI() {
		if (_levelLabel.Length > 0) {
			foreach (var lb in _levelLabel) {
				lb.text = "LV " + CurrentLevel;
			}
			_levelLabelEXP.text = CurrentEXP + " / " + GetExpForLevel(CurrentLevel);
		}

		if (_levelProgressBar.Length > 0) {
			foreach (var bar in _levelProgressBar) {
				// The float cast keeps the ratio from becoming integer division, which would show
				// 0 until the level is full.
				bar.sliderValue = (float) CurrentEXP / GetExpForLevel(CurrentLevel);
			}
		}
	}

	private void OnUpgrade() {
		// animation complete onUpgrade
		CurrentEXP = CurrentEXP + increasedCount;
		Upgrade();
	}
	void Update () {
		SetLevelUI();
	}

	private static void AnimationEXPValue(int fromV, int toV, string functionName) {
	    // iTween sends TweenValue and the oncomplete name as messages to _gameObject, which is why
	    // the receivers are instance methods that update the static fields.
	    iTween.ValueTo(_gameObject,
        	iTween.Hash("from", fromV, "to", toV,
        		"onupdate", "TweenValue", "time", 0.5f,
        		"delay", 0, "oncomplete", functionName));
    }

    private void TweenValue(int v) {
        CurrentEXP = v;
    }

    private void SaveLevelData() {
    	PlayerPrefs.SetInt("CurrentEXP", CurrentEXP);
    	PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
	}

	private void LoadLevelData() {
		// In debugging mode saved progress is reset to zero before it is read.
		if (DataManager.debugging)
		{
			PlayerPrefs.SetInt("CurrentEXP", 0);
    		PlayerPrefs.SetInt("CurrentLevel", 0);
		}
		CurrentEXP = PlayerPrefs.GetInt("CurrentEXP", 0);
    	CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 0);
	}
}
