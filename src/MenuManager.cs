/*
 * Switches the UI between menu panels so that only one menu state's panel is shown at a time.
 * Start copies the inspector-assigned panels into static fields, letting any script call the
 * static EnterMenuState. That call hides every panel that is showing, records currentState, and
 * then shows the panel for the new state. Start chooses the first state from the loaded scene's
 * name. The static fields hold the panels of whichever MenuManager ran Start last.
 */
using UnityEngine;

/// <summary>
/// EmptyMenu has no panel, so entering it just hides everything.
/// </summary>
public enum MenuState {MainMenu, GameModeMenu, SettingsMenu, PauseMenu, GamePlayingMenu, GameOverMenu, LanguageModeMenu, StoreMenu, MoreCoinsMenu, FreeCoinsMenu, DoubleRewardMenu, StarterPackMenu, EmptyMenu};

public class MenuManager : MonoBehaviour {
    public PanelControl mainMenu;
    public PanelControl gameModeMenu;
    public PanelControl settingsMenu;
    public PanelControl pauseMenu;
    public PanelControl playingMenu;
    public PanelControl gameOverMenu;
    public PanelControl languageMenu;
    public PanelControl storeMenu;
    public PanelControl moreCoinsMenu;
    public PanelControl freeCoinsMenu;
    public PanelControl doubleRewardMenu;
    public PanelControl starterPackMenu;

    private static PanelControl _mainMenu;
    private static PanelControl _gameModeMenu;
    private static PanelControl _settingsMenu;
    private static PanelControl _pauseMenu;
    private static PanelControl _playingMenu;
    private static PanelControl _gameOverMenu;
    private static PanelControl _languageMenu;
    private static PanelControl _storeMenu;
    private static PanelControl _moreCoinsMenu;
    private static PanelControl _freeCoinsMenu;
    private static PanelControl _doubleRewardMenu;
    private static PanelControl _starterPackMenu;

    /// <summary>
    /// Readable by other scripts; it changes on every EnterMenuState call, including EmptyMenu.
    /// </summary>
    public static MenuState currentState;

    // Use this for initialization
    void Start () {
        _mainMenu = mainMenu;
        _gameModeMenu = gameModeMenu;
        _settingsMenu = settingsMenu;
        _pauseMenu = pauseMenu;
        _playingMenu = playingMenu;
        _gameOverMenu = gameOverMenu;
        _languageMenu = languageMenu;
        _storeMenu = storeMenu;
        _moreCoinsMenu = moreCoinsMenu;
        _freeCoinsMenu = freeCoinsMenu;
        _doubleRewardMenu = doubleRewardMenu;
        _starterPackMenu = starterPackMenu;

        // Game opens on the main menu and Store opens on the store; in any other scene no panel
        // state is entered here.
        if (Application.loadedLevelName == "Game") {
            EnterMenuState(MenuState.MainMenu);
        }

        if (Application.loadedLevelName == "Store")
        {
            EnterMenuState(MenuState.StoreMenu);
        }
	}

    /// <summary>
    /// Instance wrapper around the static EnterMenuState, for callers that need an instance method.
    /// </summary>
    public void EnterMainMenuStateNonStatic()
    {
        EnterMenuState(MenuState.MainMenu);
    }

    public static void EnterMenuState(MenuState state)
    {
        // Hiding first means that after the call at most the one panel for the new state is
        // showing.
        HideAllPanel();
        currentState = state;
        switch (state) {
            case MenuState.GameModeMenu:
                _gameModeMenu.Show();
                break;
            case MenuState.GamePlayingMenu:
                _playingMenu.Show();
                break;
            case MenuState.MainMenu:
                _mainMenu.Show();
                break;
            case MenuState.PauseMenu:
                _pauseMenu.Show();
                break;
            case MenuState.GameOverMenu:
                _gameOverMenu.Show();
                break;
            case MenuState.SettingsMenu:
                _settingsMenu.Show();
                break;
            case MenuState.LanguageModeMenu:
                _languageMenu.Show();
                break;
            case MenuState.StoreMenu:
                _storeMenu.Show();
                // Entering the store also makes StoreUIManager show its soccer panel.
                StoreUIManager.ShowSoccerPanel();
                break;
            case MenuState.MoreCoinsMenu:
                _moreCoinsMenu.Show();
                break;
            case MenuState.FreeCoinsMenu:
                _freeCoinsMenu.Show();
                break;
            case MenuState.DoubleRewardMenu:
                _doubleRewardMenu.Show();
                break;
            case MenuState.StarterPackMenu:
                _starterPackMenu.Show();
                break;
            case MenuState.EmptyMenu:
                break;
            default:
                break;
        }
    }

    private static void HideAllPanel() {
        // A Unity object converts to false when it is unassigned or destroyed, so missing panels
        // are skipped; the Showed check limits Hide to panels that are visible.
        if (_mainMenu && _mainMenu.Showed) {
            _mainMenu.Hide();
        }

        if (_gameModeMenu && _gameModeMenu.Showed) {
            _gameModeMenu.Hide();
        }

        if (_settingsMenu && _settingsMenu.Showed) {
            _settingsMenu.Hide();
        }

        if (_pauseMenu && _pauseMenu.Showed) {
            _pauseMenu.Hide();
        }

        if (_gameOverMenu && _gameOverMenu.Showed) {
            _gameOverMenu.Hide();
        }

        if (_playingMenu && _playingMenu.Showed) {
            _playingMenu.Hide();
        }

        if (_languageMenu && _languageMenu.Showed) {
            _languageMenu.Hide();
        }

        if (_storeMenu && _storeMenu.Showed)
        {
            _storeMenu.Hide();
        }

        if (_moreCoinsMenu && _moreCoinsMenu.Showed)
        {
            _moreCoinsMenu.Hide();
        }

        if (_freeCoinsMenu && _freeCoinsMenu.Showed)
        {
            _freeCoinsMenu.Hide();
        }

        if (_doubleRewardMenu && _doubleRewardMenu.Showed)
        {
            _doubleRewardMenu.Hide();
        }

        if (_starterPackMenu && _starterPackMenu.Showed)
        {
            _starterPackMenu.Hide();
        }
    }
}
