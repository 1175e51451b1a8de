using System;
using UnityEngine;

/// <summary>
/// The engine's part of the scenes: the objects each scene holds at its start. The game's own scripts
/// (Scene_Main, MainGameUnity, the managers) decide the rest.
/// </summary>
public static class Scenes
{
    /// <summary>Resets the engine and loads the start scene.</summary>
    public static void Boot()
    {
        EngineLoop.Reset();
        EngineLoop.SceneLoader = Build;
        EngineLoop.LoadScene(MenuObject.StartScene, false);
    }

    public static void Build(string name)
    {
        Debug.Log("Scene " + name);
        // The managers of the start scene keep themselves across scenes; those that don't are made anew.
        GameObject main = new GameObject("Main");
        Ensure<CS_Main>(main);
        Ensure<ChargeManager>(main);
        Ensure<LocalizationCtrl>(main);
        Ensure<ResourceManager>(main);
        Ensure<LayoutManager>(main);
        Ensure<InputManager>(main);
        Ensure<InputTutorialManager>(main);
        Ensure<SoundManager>(main);
        Ensure<UISoundManager>(main);
        Ensure<ModelManager>(main);
        Ensure<VFXManager>(main);
        PrefabManager prefabs = Ensure<PrefabManager>(main);
        if (prefabs != null)
        {
            // The scene's prefab reference.
            prefabs.CardPrefab = Resources.Load("Prefabs/Card") as GameObject;
        }

        GameObject ui = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = ui.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<NGUICamera>();
        if (Same(name, MenuObject.StartScene))
        {
            ui.AddComponent<FirstPanel>().m_PanelName = "Start_Panel";
        }
        else if (Same(name, "Menu_Main"))
        {
            ui.AddComponent<Scene_Main>();
        }
        else if (Same(name, "Menu_PveLevel"))
        {
            // The same scene holds the lost island's map and the guild's, which its callers choose before loading it.
            int map = TempData.GlobalDatas.GetData<int>("PveBigArena");
            bool island = map == GameEnum.LostIsLandMapID;
            bool guild = DataManager.Instance.LevelData.ContainsKey(map) && DataManager.Instance.LevelData[map].MapTypeSub == (int)Define.BaseMapType.GuildBossMapType;
            FirstPanel first = ui.AddComponent<FirstPanel>();
            first.m_PanelName = island ? "LostIsLand_Panel" : guild ? "GuildLevel_Panel" : "PveLevel_Panel";
            first.m_ShowTop = true;
        }
        else if (Same(name, "Menu_Battle"))
        {
            // The fight's screen and field are views (Resources/Battle/): GameUI with its card slots and the
            // prefabs it copies; MainGameUnity with its camera rig and tunnel prefab.
            ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Battle/GameUI"))).transform.parent = ui.transform;
            UnityEngine.Object.Instantiate(Resources.Load("Battle/Battle"));
        }
        ui.AddComponent<PanelManagerCtrl>();
    }

    private static bool Same(string a, string b)
    {
        // The code names the level map scene both Menu_PveLevel and Menu_PVELevel.
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Adds a T unless the scene has one already (kept from an earlier scene); returns the new one.</summary>
    private static T Ensure<T>(GameObject holder) where T : Component
    {
        if (UnityEngine.Object.FindObjectOfType(typeof(T)) == null)
        {
            return holder.AddComponent<T>();
        }
        return null;
    }
}

/// <summary>Brings in the scene's first panel once its UI is loaded (and the top bar where m_ShowTop), as Scene_Main does for Menu_Main.</summary>
public class FirstPanel : MonoBehaviour
{
    public string m_PanelName;
    public bool m_ShowTop;

    void OnUISceneLoad()
    {
        if (m_ShowTop)
        {
            PanelManagerCtrl.ShowDialog("TopUI_Dlg");
        }
        PanelManagerCtrl.BringIn(m_PanelName, SwitchType.None);
        // The lost island's shop, asked for from another scene (PlayerInfoDataTool.SearchMaterial), opens once its map is up.
        if (TempData.GlobalDatas.RemoveData("IsLostIslandShop"))
        {
            StartCoroutine(OpenLostIslandShop());
        }
    }

    System.Collections.IEnumerator OpenLostIslandShop()
    {
        yield return null;
        PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_LostIsLand);
    }
}
