using UnityEngine;
using UnityEngine.SceneManagement;

// Scene flow. MainScene holds the lobby, battle and town UI roots side by side under the UIRoot canvas;
// this shows one of them at a time and reloads MainScene behind the loading screen.
public class MGScene : MGSingleton<MGScene>
{
    const string MAIN_SCENE = "MainScene";
    const string LOADING_PREFAB = "Prefabs/Loading/UIRootLoading";
    const string GAME_ROOT_NAME = "UIRootGame";

    public eSceneName _curScene = eSceneName.Lobby;
    public bool _tutirial;          // the town tutorial asks to enter the town
    public bool _townCheck;         // the town is shown

    eSceneName _nextScene = eSceneName.Lobby;
    GameObject _loadingPrefab;
    GameObject _loadingObj;
    UIRootLobby _setupLobby;

    // The root popups are put under: kept across scene loads, as the popups made on it (the server popups at
    // check_auth, energy, tutorials) are made once and kept (DontDestroyOnLoad).
    public Transform _uiRootTransform
    {
        get { return transform; }
    }

    // The town side buttons, sent behind lobby notices.
    public Transform _subUiTs
    {
        get { return GameSceneClass._gTownSubUi != null ? GameSceneClass._gTownSubUi.transform : null; }
    }

    void OnDestroy()
    {
        if (isInstance)
        {
            SceneManager.sceneLoaded -= onSceneLoaded;
        }
    }

    public void generate()
    {
        _curScene = eSceneName.Lobby;
        _townCheck = false;
        _tutirial = false;
        _loadingPrefab = Resources.Load<GameObject>(LOADING_PREFAB);
        SceneManager.sceneLoaded -= onSceneLoaded;
        SceneManager.sceneLoaded += onSceneLoaded;
    }

    // Shows the loading screen, which reloads MainScene and then calls changeSceneToMain.
    public void changeSceneWithLoading(eSceneName scene)
    {
        if (_loadingObj != null)
        {
            return;
        }

        // roots of the next MainScene read it in Awake
        _nextScene = scene;
        _curScene = scene;
        if (_loadingPrefab == null)
        {
            _loadingPrefab = Resources.Load<GameObject>(LOADING_PREFAB);
        }
        _loadingObj = Instantiate(_loadingPrefab, transform);
        _loadingObj.name = "UIRootLoading";
    }

    // MainScene is loaded: drop the loading screen and open the requested UI.
    public void changeSceneToMain()
    {
        if (_loadingObj != null)
        {
            Destroy(_loadingObj);
            _loadingObj = null;
        }

        setupMainScene();
        changeUiGo(_nextScene);
        _nextScene = eSceneName.Lobby;
    }

    // Swaps the lobby and battle UI roots inside MainScene.
    public void changeUiGo(eSceneName scene)
    {
        _curScene = scene;
        bool bGame = scene == eSceneName.Game;

        if (GameSceneClass._gLobbyUiRoot != null)
        {
            GameSceneClass._gLobbyUiRoot.gameObject.SetActive(!bGame);
        }

        GameObject gameRoot = findGameRoot();
        if (gameRoot != null)
        {
            gameRoot.SetActive(bGame);
        }
    }

    // Lobby <-> town. Returns true when the town is now shown.
    public bool changeTownGO()
    {
        UIRootTown town = GameSceneClass._gTownUiRoot;
        UIRootLobby lobby = GameSceneClass._gLobbyUiRoot;
        if (town == null || lobby == null)
        {
            return false;
        }

        if (!_townCheck || _tutirial)
        {
            _tutirial = false;
            _townCheck = true;
            lobby.gameObject.SetActive(false);
            town.gameObject.SetActive(true);
        }
        else
        {
            _townCheck = false;
            town.gameObject.SetActive(false);
            lobby.gameObject.SetActive(true);
            if (GameSceneClass._gTownSubUi != null)
            {
                GameSceneClass._gTownSubUi.HideFuncButtons(true);
            }
        }

        if (GameSceneClass._gTownSubUi != null)
        {
            GameSceneClass._gTownSubUi.SoundVolum(_townCheck);
        }
        return _townCheck;
    }

    void onSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == MAIN_SCENE)
        {
            setupMainScene();
        }
    }

    // A fresh MainScene opens on the lobby: the battle and town roots are hidden and the scene's popups closed before they start.
    void setupMainScene()
    {
        if (GameSceneClass._gLobbyUiRoot == null || _setupLobby == GameSceneClass._gLobbyUiRoot)
        {
            return;
        }
        _setupLobby = GameSceneClass._gLobbyUiRoot;

        _townCheck = false;
        _tutirial = false;
        _curScene = eSceneName.Lobby;
        if (GameSceneClass._gTownUiRoot != null)
        {
            GameSceneClass._gTownUiRoot.gameObject.SetActive(false);
        }
        GameObject gameRoot = findGameRoot();
        if (gameRoot != null)
        {
            gameRoot.SetActive(false);
        }

        // they woke to register themselves (GameSceneClass); the game opens each one (Init, ShowItemPopup ...)
        foreach (UIPopup popup in GameSceneClass._gUiRoot.GetComponentsInChildren<UIPopup>())
        {
            popup.gameObject.SetActive(false);
        }
    }

    // The battle root sits inactive under the canvas until the first battle wakes it.
    GameObject findGameRoot()
    {
        Transform root = GameSceneClass._gUiRoot != null ? GameSceneClass._gUiRoot.transform : null;
        Transform gameTs = root != null ? root.Find(GAME_ROOT_NAME) : null;
        if (gameTs != null)
        {
            return gameTs.gameObject;
        }
        return GameSceneClass._gGameUiRoot != null ? GameSceneClass._gGameUiRoot.gameObject : null;
    }
}
