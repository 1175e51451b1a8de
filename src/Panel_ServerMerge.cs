/*
 * Keeps prefab, grid and scroll panel references for a server merge list, but Start and Set do
 * nothing.
 */
using UnityEngine;
using LitJson;

public class Panel_ServerMerge : MonoBehaviour {
    [SerializeField]
    GameObject m_ItemPrefab;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    NGUIDraggablePanel m_Panel;

    // Use this for initialization
    void Start()
    {
    }

    public void Set(JSONArray list)
    {
    }
}
