using UnityEngine;

/// <summary>
/// Scene script of Menu_Main, on the object that carries its PanelManagerCtrl: when the scene's UI
/// is loaded it shows the top bar and brings in StartPanelName, which a screen sets before it
/// returns to this scene.
/// </summary>
public class Scene_Main : MonoBehaviour
{
    public static string StartPanelName = "Home_Panel";

    void OnUISceneLoad()
    {
        PanelManagerCtrl.ShowDialog("TopUI_Dlg");
        PanelManagerCtrl.BringIn(StartPanelName, SwitchType.None);
    }
}
