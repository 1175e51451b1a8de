/*
 * Shows a dropdown menu of buttons and reports back to the DropdownButton that opened it. Show
 * records that button and places the panel, and AddItem clones one menu row into the grid per
 * entry. Clicking a row sets m_ValidSelect and destroys the dialog, while clicking the panel
 * itself closes it without a selection. OnDestroy passes the flag to the button's FinishSelect.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DropDown : MonoBehaviour
{
    [SerializeField] GameObject m_ItemPrefab;
    [SerializeField] NGUIGrid m_Grid;
    [SerializeField] NGUISprite m_BackSprite;
    [SerializeField] NGUISprite m_FrameSprite;
    [SerializeField] Transform m_BottomGroup;

    /// <summary>
    /// Stays null until Show is called, and OnDestroy only reports when it is set.
    /// </summary>
    private DropdownButton m_CallButton;
    private bool m_ValidSelect;

    public bool DestroyWhenClickOut = true;
    private List<XUIButton> m_Items = new List<XUIButton>();

    public static Panel_DropDown Instance = null;

    void Awake()
    {
        // The static reference points at the most recently awakened panel.
        Instance = this;
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        if (m_CallButton != null)
        {
            m_CallButton.FinishSelect(m_ValidSelect);
        }
    }

    public void Show(DropdownButton btn, Vector3 position)
    {
        m_CallButton = btn;
        // The world position is applied first, then the local z is lowered by 10, shifting the
        // panel along its own z axis from the caller's point.
        this.transform.position = position;
        Vector3 pos = this.transform.localPosition;
        pos.z -= 10;
        this.transform.localPosition = pos;
    }

    public void AddItem(string name, NGUIEventListener.VoidDelegate del)
    {
        AddItem(name, del, 0);
    }

    public void AddItem(string name, NGUIEventListener.VoidDelegate del, int num)
    {
        GameObject go = (GameObject)Instantiate(m_ItemPrefab);
        Transform trans = go.transform;
        trans.parent = m_Grid.transform;
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;

        XUIButton btn = go.GetComponent<XUIButton>();
        m_Items.Add(btn);
        DropdownMenuItem dmi = go.GetComponent<DropdownMenuItem>();
        dmi.Set(name);
        dmi.SetNum(num);

        // The internal handler is added before del; it marks the selection valid and destroys the
        // dialog.
        btn.AddClickDelegate(ButtonClickDelegate);
        btn.AddClickDelegate(del);

        m_Grid.Reposition();
    }

    public XUIButton GetButton(int idx)
    {
        // An index at or past the item count gives null.
        if (idx < m_Items.Count)
        {
            return m_Items[idx];
        }
        return null;
    }

    void ButtonClickDelegate(GameObject obj)
    {
        m_ValidSelect = true;
        PanelManagerCtrl.DestroyDialog("DropDown_Dlg");
    }
    void OnClick()
    {
        // Closing this way leaves m_ValidSelect false, so FinishSelect receives false.
        if (DestroyWhenClickOut)
        {
            PanelManagerCtrl.DestroyDialog("DropDown_Dlg");
        }
    }
}
