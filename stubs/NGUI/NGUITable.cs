// Stand-in for the UI toolkit's table: its children are laid out by name (NGUICamera.ShowScreen lists them so).
using UnityEngine;

public class NGUITable : MonoBehaviour
{
    // The toolkit places the children by their widgets' sizes, which aren't known here.
    public void Reposition()
    {
    }
}
