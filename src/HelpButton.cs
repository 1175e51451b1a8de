/*
 * Opens the help dialog when clicked; Start is empty.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{
    void Start ()
    {
	
	}

    public void OnClick()
    {
        PanelManagerCtrl.ShowDialog("Help_Dlg");
    }
}
