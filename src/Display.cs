/*
 * Shows short-lived popups from anywhere through static methods. A Display in the scene copies its
 * prefab and root fields into statics in Awake; the static Show methods then instantiate from
 * those statics. Show places each copy under the UI root at (0, y), puts any text into its first
 * UILabel, and records it so Clear can destroy whatever is still on screen. All Display instances
 * share these statics, so the last one to wake wins, and a Show call before any Awake finds null
 * prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On-screen popups (slogans, coins, combo, trick names, Ready/Go, level up, unlocks). Each is made
/// from its prefab under the UI root at (0, y); the prefabs remove themselves (AutoDestroy).
/// </summary>
public class Display : MonoBehaviour {
	public Transform uiRoot;
	public GameObject sloganPrefab;
	public GameObject addCoinsPrefab;
	public GameObject comboPrefab;
	public GameObject labelPrefab;
	public GameObject bananaPrefab;
	public GameObject thunderPrefab;
	public GameObject cornerballPrefab;
	public GameObject threeBallPrefab;
	public GameObject realFakePrefab;
	public GameObject readyPrefab;
	public GameObject goPrefab;
	public GameObject levelUpPrefab;
	public GameObject moneyUnlockPrefab;
	public GameObject unlockPrefab;

	/// <summary>
	/// Static mirrors of the fields above, so the static methods can reach them without an
	/// instance.
	/// </summary>
	static Transform UIRoot;
	static GameObject SloganPrefab;
	static GameObject AddCoinsPrefab;
	static GameObject ComboPrefab;
	static GameObject LabelPrefab;
	static GameObject BananaPrefab;
	static GameObject ThunderPrefab;
	static GameObject CornerballPrefab;
	static GameObject ThreeBallPrefab;
	static GameObject RealFakePrefab;
	static GameObject ReadyPrefab;
	static GameObject GoPrefab;
	static GameObject LevelUpPrefab;
	static GameObject MoneyUnlockPrefab;
	static GameObject UnlockPrefab;

	// Popups made here; destroyed ones read as null and are dropped.
	static List<GameObject> onScreen = new List<GameObject>();

	void Awake () {
		UIRoot = uiRoot;
		SloganPrefab = sloganPrefab;
		AddCoinsPrefab = addCoinsPrefab;
		ComboPrefab = comboPrefab;
		LabelPrefab = labelPrefab;
		BananaPrefab = bananaPrefab;
		ThunderPrefab = thunderPrefab;
		CornerballPrefab = cornerballPrefab;
		ThreeBallPrefab = threeBallPrefab;
		RealFakePrefab = realFakePrefab;
		ReadyPrefab = readyPrefab;
		GoPrefab = goPrefab;
		LevelUpPrefab = levelUpPrefab;
		MoneyUnlockPrefab = moneyUnlockPrefab;
		UnlockPrefab = unlockPrefab;
	}

	public static void ShowSlogan(string text, float y) { Show(SloganPrefab, y, text); }
	public static void ShowAddCoins(string text, float y) { Show(AddCoinsPrefab, y, text); }
	public static void ShowCombo(string text, float y) { Show(ComboPrefab, y, text); }
	public static void ShowLabel(string text, float y) { Show(LabelPrefab, y, text); }
	public static void ShowBanana(float y) { Show(BananaPrefab, y, null); }
	public static void ShowThunder(float y) { Show(ThunderPrefab, y, null); }
	public static void ShowCornerball(float y) { Show(CornerballPrefab, y, null); }
	public static void Show3Ball(float y) { Show(ThreeBallPrefab, y, null); }
	public static void ShowRealFake(float y) { Show(RealFakePrefab, y, null); }
	/// <summary>
	/// Ready always appears at y -240; every other popup takes its height from the caller.
	/// </summary>
	public static void ShowReady() { Show(ReadyPrefab, -240, null); }
	public static void ShowGo(float y) { Show(GoPrefab, y, null); }
	/// <summary>
	/// For example, coins 50 shows "+50".
	/// </summary>
	public static void ShowMoneyUnlock(float y, int coins) { Show(MoneyUnlockPrefab, y, "+" + coins); }
	public static void ShowUnlock(float y, int item) { Show(UnlockPrefab, y, item.ToString()); }

	public static void ShowLevelUp(float y) {
		// LevelManager finds it by this name so a second level up does not show another.
		Show(LevelUpPrefab, y, null).name = "SpriteLevelUp_GRP";
	}

	/// <summary>
	/// Destroys every popup still on screen.
	/// </summary>
	public static void Clear() {
		foreach (GameObject go in onScreen) {
			// A destroyed UnityEngine.Object tests false, so popups that already removed
			// themselves are skipped.
			if (go) Destroy(go);
		}
		onScreen.Clear();
	}

	static GameObject Show(GameObject prefab, float y, string text) {
		// The popup is made at the origin and then moved. Assigning parent keeps the world
		// placement, so the local position and scale are reset afterwards to sit at (0, y) at unit
		// scale under the root.
		GameObject go = Instantiate(prefab, Vector3.zero, Quaternion.identity);
		go.transform.parent = UIRoot;
		go.transform.localPosition = new Vector3(0, y, 0);
		go.transform.localScale = Vector3.one;
		if (text != null) {
			// Only the first UILabel in the children gets the text. A popup without a label
			// ignores it, and null text leaves the prefab's own text.
			UILabel label = go.GetComponentInChildren<UILabel>();
			if (label) label.text = text;
		}
		// Dead entries are pruned on every Show, so the list does not keep growing with popups
		// that destroyed themselves.
		onScreen.RemoveAll(g => g == null);
		onScreen.Add(go);
		return go;
	}
}
