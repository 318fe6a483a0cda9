// The start: Unity loads the first scene and creates its objects; scenes are not written here, so this does the engine's part
// and no more: it creates each scene's root objects with the game's real classes, in the order the game needs them, and
// registers the scene names the game loads. A root whose content a blank can't give is read from Resources/Scenes/<scene>/<root>.prefab.
using System;
using System.IO;
using UnityEngine;

public static class GameStart
{
    // First scene: network check, data, text, one-time init, ads, analytics, canvas, title.
    static readonly string[][] TitleScene =
    {
        new[] { "InternetReachabilityVerifier", "InternetReachabilityVerifier" },
        new[] { "MGNetwork", "MGNetwork" },
        new[] { "TextLoader", "TextLoader" },
        new[] { "UIGameAwake", "UIGameAwake" },
        new[] { "AdNetworkManager", "AdNetworkManager" },
        new[] { "AppsFlyerManager", "AppsFlyerManager" },
        new[] { "Canvas", "UIRoot" },
        new[] { "Canvas/UIShowVersion", "UIShowVersion" },
        new[] { "MainCamera", "UIEtcTitleMainCam" },
    };

    // MainScene: lobby, battle and town in one scene. UIRootLobby comes before MGGame, MGGame before UIRootGame,
    // which stays disabled until the battle first shows it.
    static readonly string[][] MainScene =
    {
        new[] { "Canvas", "UIRoot" },   // with UIRootLobby, UIRootTopBar and UIShowCurrency (the top bar's + buttons are the currency bar's)
        new[] { "Canvas/UILevelUp", "UILevelUp" },
        new[] { "MGGame", "MGGame" },
        new[] { "MGBg", "MGBg" },
        new[] { "MGChampAi", "MGChampAi" },
        new[] { "MGAutoSkill", "MGAutoSkill" },
        new[] { "Canvas/UIRootGame", "UIRootGame", "inactive" },
        new[] { "Canvas/UIRootTown", "UIRootTown" },
        new[] { "Canvas/UIRootTownSub", "UIRootTownSub" },
        new[] { "Canvas/UIBuildTower", "UIBuildTower" },
        new[] { "Canvas/UIGetItemPopup", "UIGetItemPopup" },
        new[] { "Canvas/UIItemInfoPopup", "UIItemInfoPopup" },
        new[] { "Canvas/UIItemRemovePopup", "UIItemRemovePopup" },
        new[] { "Canvas/UIBoxStoragePopup", "UIBoxStoragePopup" },
        new[] { "Canvas/UIKeyPopup", "UIKeyPopup" },
        new[] { "Canvas/UIShopPackagePopup", "UIShopPackagePopup" },
        new[] { "Canvas/UIBoxPackage", "UIBoxPackage" },
        new[] { "TimedRewards", "NiobiumStudios.TimedRewards" },
    };

    // Settings: the server stand-in's address and the save folder, from the command line or the environment.
    public static void Boot(string saveFolder, string serverUrl)
    {
        Host.Reset(Path.GetFullPath(saveFolder));
        NetworkEntityData.DevServerURL = serverUrl;
        NetworkEntityData.LiveServerURL = serverUrl;
        Host.RegisterScene("MainScene", () => LoadScene("MainScene", MainScene));
        LoadScene("Title", TitleScene);
    }

    static void LoadScene(string sceneName, string[][] roots)
    {
        foreach (string[] root in roots)
        {
            string path = root[0];
            string name = Path.GetFileName(path);
            Transform parent = null;
            if (path.Contains("/"))
            {
                parent = FindRoot(path.Substring(0, path.LastIndexOf('/')));
            }

            GameObject placeholder = Resources.Load<GameObject>("Scenes/" + sceneName + "/" + name);
            GameObject go;
            if (placeholder != null)
            {
                go = UnityEngine.Object.Instantiate(placeholder, parent);
                go.name = name;
            }
            else
            {
                go = new GameObject(name);
                if (parent != null)
                {
                    go.transform.SetParent(parent, false);
                }
                // A root the scene keeps disabled: its Awake waits until the game first shows it.
                go.SetActive(root.Length < 3);
                Type type = Type.GetType(root[1] + ", Assembly-CSharp") ?? Type.GetType(root[1] + ", Stubs");
                if (type == null)
                {
                    Debug.LogError("Scene " + sceneName + ": no class " + root[1]);
                    continue;
                }
                go.AddComponent(type);
            }
        }
    }

    static Transform FindRoot(string name)
    {
        foreach (GameObject go in Host.Roots)
        {
            if (go != null && go.name == name)
            {
                return go.transform;
            }
        }
        return null;
    }
}
