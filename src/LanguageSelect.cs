using UnityEngine;

/// <summary>
/// The settings panel opened by BtnSetting. Its buttons send these messages; a language choice is
/// applied and saved by GameSettings and closes the panel, back to the menu underneath.
/// </summary>
public class LanguageSelect : MonoBehaviour {

	public void SelectEnglish() { Select(GameSettings.Language.English); }
	public void SelectChinese() { Select(GameSettings.Language.Chinese); }
	public void SelectKorean() { Select(GameSettings.Language.Korean); }

	public void ToggleSound() {
		GameSettings.SetSoundOn(!GameSettings.SoundOn);
	}

	public void Close() {
		gameObject.SetActive(false);
	}

	void Select(GameSettings.Language language) {
		GameSettings.SetLanguage(language);
		Close();
	}
}
