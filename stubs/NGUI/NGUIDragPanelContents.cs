// Stand-in for the UI toolkit's marker that lets an item drag its scrollable panel.
using UnityEngine;

public class NGUIDragPanelContents : MonoBehaviour
{
    public NGUIDraggablePanel draggablePanel;
}
