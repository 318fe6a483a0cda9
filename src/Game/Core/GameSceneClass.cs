/*
 * A static registry of scene singletons: managers, camera, UI roots and popups that other code
 * reaches directly, such as MGTeam and Global using _gMGPool. These are plain static fields, so
 * each keeps its last value across scene loads until reassigned, and reads null before its owner
 * sets it.
 */
using UnityEngine;

// Registry of the scene's managers and UI roots; each one sets its own field in Awake.
public static class GameSceneClass
{
    // Managers
    public static MGGame _gMGGame;
    /// <summary>
    /// MGTeam, MGWave's spawns and Global's playParticle and genWPObj all create through this pool,
    /// so calling any of them while it is unset throws.
    /// </summary>
    public static MGPool _gMGPool;
    public static MGNetwork _gNetworkManager;
    /// <summary>
    /// MGUCCollider2D is a plain class, not a MonoBehaviour, so its LateUpdate runs only when some
    /// owner calls it.
    /// </summary>
    public static MGUCCollider2D _gColManager;
    public static MGBg _mgBg;
    public static MGAutoSkill _gMGAutoSkill;
    public static MGChampAi _gMGChampAi;
    public static InternetReachabilityVerifier _gIRVManager;

    // Camera
    public static Transform _gMainCamTs;
    /// <summary>
    /// _gMainCamTs and _mainCam are separate fields; nothing here keeps them pointing at the same
    /// camera.
    /// </summary>
    public static Camera _mainCam;
    public static Vector2 _screenSize;

    // UI roots
    public static UIRoot _gUiRoot;
    public static UIRootLobby _gLobbyUiRoot;
    public static UIRootGame _gGameUiRoot;
    public static UIRootTopBar _gTopBarUiRoot;
    public static UIShowCurrency _gUiCurrency;
    public static UIRootTown _gTownUiRoot;
    public static UIRootTownSub _gTownSubUi;
    public static UILevelUp _gLevelUpBtn;

    // Boards and popups
    public static UIItemBoard _gUIItemBoard;
    public static UIItemBoxBoard _gUIItemBoxBoard;
    public static UIItemTutorial _gUIItemTutorial;
    public static UIItemInfoPopup _gUIItemInfoPopup;
    public static UIItemRemovePopup _gUIItemRemovePopup;
    public static UIGetItemPopup _gUIGetItemPopup;
    public static UIBoxStoragePopup _gUIBoxStoragePopup;
    public static UIKeyPopup _gUIKeyPopup;
    public static UIBuildTower _gUIBuildTower;
    public static UIShopPackagePopup _gUIShopPackagePopup;
    public static UIBoxPackage _gUIBoxPackage;
    public static UIEnergyPopup _gUIEnergyPopup;
    public static UIPostPopup _gUIPostPopup;
    public static UIPopupRank _gUIRankPopup;
    public static UIRewardPopup _gUIRewardPopup;
    public static UIMap _gUIMap;
    public static UIMapTutorial _gUIMapTutorial;
    public static UIBossPopup _gUIBossPopup;
    public static UIInfinityPopup _gUIInfinityPopup;
    public static UIServerNotiPopup _gUIServerNotiPopup;
    public static UIPolicyPopup _gUIPolicyPopup;
}
